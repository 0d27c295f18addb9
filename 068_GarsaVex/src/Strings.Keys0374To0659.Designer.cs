namespace GarsaVex {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Strings {
        
        internal static string s0374 {
            get {
                return ResourceManager.GetString("s0374", resourceCulture);
            }
        }
        
        internal static string s0375 {
            get {
                return ResourceManager.GetString("s0375", resourceCulture);
            }
        }
        
        internal static string s0376 {
            get {
                return ResourceManager.GetString("s0376", resourceCulture);
            }
        }
        
        internal static string s0377 {
            get {
                return ResourceManager.GetString("s0377", resourceCulture);
            }
        }
        
        internal static string s0378 {
            get {
                return ResourceManager.GetString("s0378", resourceCulture);
            }
        }
        
        internal static string s0379 {
            get {
                return ResourceManager.GetString("s0379", resourceCulture);
            }
        }
        
        internal static string s0380 {
            get {
                return ResourceManager.GetString("s0380", resourceCulture);
            }
        }
        
        internal static string s0381 {
            get {
                return ResourceManager.GetString("s0381", resourceCulture);
            }
        }
        
        internal static string s0382 {
            get {
                return ResourceManager.GetString("s0382", resourceCulture);
            }
        }
        
        internal static string s0383 {
            get {
                return ResourceManager.GetString("s0383", resourceCulture);
            }
        }
        
        internal static string s0384 {
            get {
                return ResourceManager.GetString("s0384", resourceCulture);
            }
        }
        
        internal static string s0385 {
            get {
                return ResourceManager.GetString("s0385", resourceCulture);
            }
        }
        
        internal static string s0386 {
            get {
                return ResourceManager.GetString("s0386", resourceCulture);
            }
        }
        
        internal static string s0387 {
            get {
                return ResourceManager.GetString("s0387", resourceCulture);
            }
        }
        
        internal static string s0388 {
            get {
                return ResourceManager.GetString("s0388", resourceCulture);
            }
        }
        
        internal static string s0389 {
            get {
                return ResourceManager.GetString("s0389", resourceCulture);
            }
        }
        
        internal static string s0390 {
            get {
                return ResourceManager.GetString("s0390", resourceCulture);
            }
        }
        
        internal static string s0391 {
            get {
                return ResourceManager.GetString("s0391", resourceCulture);
            }
        }
        
        internal static string s0392 {
            get {
                return ResourceManager.GetString("s0392", resourceCulture);
            }
        }
        
        internal static string s0393 {
            get {
                return ResourceManager.GetString("s0393", resourceCulture);
            }
        }
        
        internal static string s0394 {
            get {
                return ResourceManager.GetString("s0394", resourceCulture);
            }
        }
        
        internal static string s0395 {
            get {
                return ResourceManager.GetString("s0395", resourceCulture);
            }
        }
        
        internal static string s0396 {
            get {
                return ResourceManager.GetString("s0396", resourceCulture);
            }
        }
        
        internal static string s0397 {
            get {
                return ResourceManager.GetString("s0397", resourceCulture);
            }
        }
        
        internal static string s0398 {
            get {
                return ResourceManager.GetString("s0398", resourceCulture);
            }
        }
        
        internal static string s0399 {
            get {
                return ResourceManager.GetString("s0399", resourceCulture);
            }
        }
        
        internal static string s0400 {
            get {
                return ResourceManager.GetString("s0400", resourceCulture);
            }
        }
        
        internal static string s0401 {
            get {
                return ResourceManager.GetString("s0401", resourceCulture);
            }
        }
        
        internal static string s0402 {
            get {
                return ResourceManager.GetString("s0402", resourceCulture);
            }
        }
        
        internal static string s0403 {
            get {
                return ResourceManager.GetString("s0403", resourceCulture);
            }
        }
        
        internal static string s0404 {
            get {
                return ResourceManager.GetString("s0404", resourceCulture);
            }
        }
        
        internal static string s0405 {
            get {
                return ResourceManager.GetString("s0405", resourceCulture);
            }
        }
        
        internal static string s0406 {
            get {
                return ResourceManager.GetString("s0406", resourceCulture);
            }
        }
        
        internal static string s0407 {
            get {
                return ResourceManager.GetString("s0407", resourceCulture);
            }
        }
        
        internal static string s0408 {
            get {
                return ResourceManager.GetString("s0408", resourceCulture);
            }
        }
        
        internal static string s0409 {
            get {
                return ResourceManager.GetString("s0409", resourceCulture);
            }
        }
        
        internal static string s0410 {
            get {
                return ResourceManager.GetString("s0410", resourceCulture);
            }
        }
        
        internal static string s0411 {
            get {
                return ResourceManager.GetString("s0411", resourceCulture);
            }
        }
        
        internal static string s0412 {
            get {
                return ResourceManager.GetString("s0412", resourceCulture);
            }
        }
        
        internal static string s0413 {
            get {
                return ResourceManager.GetString("s0413", resourceCulture);
            }
        }
        
        internal static string s0414 {
            get {
                return ResourceManager.GetString("s0414", resourceCulture);
            }
        }
        
        internal static string s0415 {
            get {
                return ResourceManager.GetString("s0415", resourceCulture);
            }
        }
        
        internal static string s0416 {
            get {
                return ResourceManager.GetString("s0416", resourceCulture);
            }
        }
        
        internal static string s0417 {
            get {
                return ResourceManager.GetString("s0417", resourceCulture);
            }
        }
        
        internal static string s0418 {
            get {
                return ResourceManager.GetString("s0418", resourceCulture);
            }
        }
        
        internal static string s0419 {
            get {
                return ResourceManager.GetString("s0419", resourceCulture);
            }
        }
        
        internal static string s0420 {
            get {
                return ResourceManager.GetString("s0420", resourceCulture);
            }
        }
        
        internal static string s0421 {
            get {
                return ResourceManager.GetString("s0421", resourceCulture);
            }
        }
        
        internal static string s0422 {
            get {
                return ResourceManager.GetString("s0422", resourceCulture);
            }
        }
        
        internal static string s0423 {
            get {
                return ResourceManager.GetString("s0423", resourceCulture);
            }
        }
        
        internal static string s0424 {
            get {
                return ResourceManager.GetString("s0424", resourceCulture);
            }
        }
        
        internal static string s0425 {
            get {
                return ResourceManager.GetString("s0425", resourceCulture);
            }
        }
        
        internal static string s0426 {
            get {
                return ResourceManager.GetString("s0426", resourceCulture);
            }
        }
        
        internal static string s0427 {
            get {
                return ResourceManager.GetString("s0427", resourceCulture);
            }
        }
        
        internal static string s0428 {
            get {
                return ResourceManager.GetString("s0428", resourceCulture);
            }
        }
        
        internal static string s0429 {
            get {
                return ResourceManager.GetString("s0429", resourceCulture);
            }
        }
        
        internal static string s0430 {
            get {
                return ResourceManager.GetString("s0430", resourceCulture);
            }
        }
        
        internal static string s0431 {
            get {
                return ResourceManager.GetString("s0431", resourceCulture);
            }
        }
        
        internal static string s0432 {
            get {
                return ResourceManager.GetString("s0432", resourceCulture);
            }
        }
        
        internal static string s0433 {
            get {
                return ResourceManager.GetString("s0433", resourceCulture);
            }
        }
        
        internal static string s0434 {
            get {
                return ResourceManager.GetString("s0434", resourceCulture);
            }
        }
        
        internal static string s0435 {
            get {
                return ResourceManager.GetString("s0435", resourceCulture);
            }
        }
        
        internal static string s0436 {
            get {
                return ResourceManager.GetString("s0436", resourceCulture);
            }
        }
        
        internal static string s0437 {
            get {
                return ResourceManager.GetString("s0437", resourceCulture);
            }
        }
        
        internal static string s0438 {
            get {
                return ResourceManager.GetString("s0438", resourceCulture);
            }
        }
        
        internal static string s0439 {
            get {
                return ResourceManager.GetString("s0439", resourceCulture);
            }
        }
        
        internal static string s0440 {
            get {
                return ResourceManager.GetString("s0440", resourceCulture);
            }
        }
        
        internal static string s0441 {
            get {
                return ResourceManager.GetString("s0441", resourceCulture);
            }
        }
        
        internal static string s0442 {
            get {
                return ResourceManager.GetString("s0442", resourceCulture);
            }
        }
        
        internal static string s0443 {
            get {
                return ResourceManager.GetString("s0443", resourceCulture);
            }
        }
        
        internal static string s0444 {
            get {
                return ResourceManager.GetString("s0444", resourceCulture);
            }
        }
        
        internal static string s0445 {
            get {
                return ResourceManager.GetString("s0445", resourceCulture);
            }
        }
        
        internal static string s0446 {
            get {
                return ResourceManager.GetString("s0446", resourceCulture);
            }
        }
        
        internal static string s0447 {
            get {
                return ResourceManager.GetString("s0447", resourceCulture);
            }
        }
        
        internal static string s0448 {
            get {
                return ResourceManager.GetString("s0448", resourceCulture);
            }
        }
        
        internal static string s0449 {
            get {
                return ResourceManager.GetString("s0449", resourceCulture);
            }
        }
        
        internal static string s0450 {
            get {
                return ResourceManager.GetString("s0450", resourceCulture);
            }
        }
        
        internal static string s0451 {
            get {
                return ResourceManager.GetString("s0451", resourceCulture);
            }
        }
        
        internal static string s0452 {
            get {
                return ResourceManager.GetString("s0452", resourceCulture);
            }
        }
        
        internal static string s0453 {
            get {
                return ResourceManager.GetString("s0453", resourceCulture);
            }
        }
        
        internal static string s0454 {
            get {
                return ResourceManager.GetString("s0454", resourceCulture);
            }
        }
        
        internal static string s0455 {
            get {
                return ResourceManager.GetString("s0455", resourceCulture);
            }
        }
        
        internal static string s0456 {
            get {
                return ResourceManager.GetString("s0456", resourceCulture);
            }
        }
        
        internal static string s0457 {
            get {
                return ResourceManager.GetString("s0457", resourceCulture);
            }
        }
        
        internal static string s0458 {
            get {
                return ResourceManager.GetString("s0458", resourceCulture);
            }
        }
        
        internal static string s0459 {
            get {
                return ResourceManager.GetString("s0459", resourceCulture);
            }
        }
        
        internal static string s0460 {
            get {
                return ResourceManager.GetString("s0460", resourceCulture);
            }
        }
        
        internal static string s0461 {
            get {
                return ResourceManager.GetString("s0461", resourceCulture);
            }
        }
        
        internal static string s0462 {
            get {
                return ResourceManager.GetString("s0462", resourceCulture);
            }
        }
        
        internal static string s0463 {
            get {
                return ResourceManager.GetString("s0463", resourceCulture);
            }
        }
        
        internal static string s0464 {
            get {
                return ResourceManager.GetString("s0464", resourceCulture);
            }
        }
        
        internal static string s0465 {
            get {
                return ResourceManager.GetString("s0465", resourceCulture);
            }
        }
        
        internal static string s0466 {
            get {
                return ResourceManager.GetString("s0466", resourceCulture);
            }
        }
        
        internal static string s0467 {
            get {
                return ResourceManager.GetString("s0467", resourceCulture);
            }
        }
        
        internal static string s0468 {
            get {
                return ResourceManager.GetString("s0468", resourceCulture);
            }
        }
        
        internal static string s0469 {
            get {
                return ResourceManager.GetString("s0469", resourceCulture);
            }
        }
        
        internal static string s0470 {
            get {
                return ResourceManager.GetString("s0470", resourceCulture);
            }
        }
        
        internal static string s0471 {
            get {
                return ResourceManager.GetString("s0471", resourceCulture);
            }
        }
        
        internal static string s0472 {
            get {
                return ResourceManager.GetString("s0472", resourceCulture);
            }
        }
        
        internal static string s0473 {
            get {
                return ResourceManager.GetString("s0473", resourceCulture);
            }
        }
        
        internal static string s0474 {
            get {
                return ResourceManager.GetString("s0474", resourceCulture);
            }
        }
        
        internal static string s0475 {
            get {
                return ResourceManager.GetString("s0475", resourceCulture);
            }
        }
        
        internal static string s0476 {
            get {
                return ResourceManager.GetString("s0476", resourceCulture);
            }
        }
        
        internal static string s0477 {
            get {
                return ResourceManager.GetString("s0477", resourceCulture);
            }
        }
        
        internal static string s0478 {
            get {
                return ResourceManager.GetString("s0478", resourceCulture);
            }
        }
        
        internal static string s0479 {
            get {
                return ResourceManager.GetString("s0479", resourceCulture);
            }
        }
        
        internal static string s0480 {
            get {
                return ResourceManager.GetString("s0480", resourceCulture);
            }
        }
        
        internal static string s0481 {
            get {
                return ResourceManager.GetString("s0481", resourceCulture);
            }
        }
        
        internal static string s0482 {
            get {
                return ResourceManager.GetString("s0482", resourceCulture);
            }
        }
        
        internal static string s0483 {
            get {
                return ResourceManager.GetString("s0483", resourceCulture);
            }
        }
        
        internal static string s0484 {
            get {
                return ResourceManager.GetString("s0484", resourceCulture);
            }
        }
        
        internal static string s0485 {
            get {
                return ResourceManager.GetString("s0485", resourceCulture);
            }
        }
        
        internal static string s0486 {
            get {
                return ResourceManager.GetString("s0486", resourceCulture);
            }
        }
        
        internal static string s0487 {
            get {
                return ResourceManager.GetString("s0487", resourceCulture);
            }
        }
        
        internal static string s0488 {
            get {
                return ResourceManager.GetString("s0488", resourceCulture);
            }
        }
        
        internal static string s0489 {
            get {
                return ResourceManager.GetString("s0489", resourceCulture);
            }
        }
        
        internal static string s0490 {
            get {
                return ResourceManager.GetString("s0490", resourceCulture);
            }
        }
        
        internal static string s0491 {
            get {
                return ResourceManager.GetString("s0491", resourceCulture);
            }
        }
        
        internal static string s0492 {
            get {
                return ResourceManager.GetString("s0492", resourceCulture);
            }
        }
        
        internal static string s0493 {
            get {
                return ResourceManager.GetString("s0493", resourceCulture);
            }
        }
        
        internal static string s0494 {
            get {
                return ResourceManager.GetString("s0494", resourceCulture);
            }
        }
        
        internal static string s0495 {
            get {
                return ResourceManager.GetString("s0495", resourceCulture);
            }
        }
        
        internal static string s0496 {
            get {
                return ResourceManager.GetString("s0496", resourceCulture);
            }
        }
        
        internal static string s0497 {
            get {
                return ResourceManager.GetString("s0497", resourceCulture);
            }
        }
        
        internal static string s0498 {
            get {
                return ResourceManager.GetString("s0498", resourceCulture);
            }
        }
        
        internal static string s0499 {
            get {
                return ResourceManager.GetString("s0499", resourceCulture);
            }
        }
        
        internal static string s0500 {
            get {
                return ResourceManager.GetString("s0500", resourceCulture);
            }
        }
        
        internal static string s0501 {
            get {
                return ResourceManager.GetString("s0501", resourceCulture);
            }
        }
        
        internal static string s0502 {
            get {
                return ResourceManager.GetString("s0502", resourceCulture);
            }
        }
        
        internal static string s0503 {
            get {
                return ResourceManager.GetString("s0503", resourceCulture);
            }
        }
        
        internal static string s0504 {
            get {
                return ResourceManager.GetString("s0504", resourceCulture);
            }
        }
        
        internal static string s0505 {
            get {
                return ResourceManager.GetString("s0505", resourceCulture);
            }
        }
        
        internal static string s0506 {
            get {
                return ResourceManager.GetString("s0506", resourceCulture);
            }
        }
        
        internal static string s0507 {
            get {
                return ResourceManager.GetString("s0507", resourceCulture);
            }
        }
        
        internal static string s0508 {
            get {
                return ResourceManager.GetString("s0508", resourceCulture);
            }
        }
        
        internal static string s0509 {
            get {
                return ResourceManager.GetString("s0509", resourceCulture);
            }
        }
        
        internal static string s0510 {
            get {
                return ResourceManager.GetString("s0510", resourceCulture);
            }
        }
        
        internal static string s0511 {
            get {
                return ResourceManager.GetString("s0511", resourceCulture);
            }
        }
        
        internal static string s0512 {
            get {
                return ResourceManager.GetString("s0512", resourceCulture);
            }
        }
        
        internal static string s0513 {
            get {
                return ResourceManager.GetString("s0513", resourceCulture);
            }
        }
        
        internal static string s0514 {
            get {
                return ResourceManager.GetString("s0514", resourceCulture);
            }
        }
        
        internal static string s0515 {
            get {
                return ResourceManager.GetString("s0515", resourceCulture);
            }
        }
        
        internal static string s0516 {
            get {
                return ResourceManager.GetString("s0516", resourceCulture);
            }
        }
        
        internal static string s0517 {
            get {
                return ResourceManager.GetString("s0517", resourceCulture);
            }
        }
        
        internal static string s0518 {
            get {
                return ResourceManager.GetString("s0518", resourceCulture);
            }
        }
        
        internal static string s0519 {
            get {
                return ResourceManager.GetString("s0519", resourceCulture);
            }
        }
        
        internal static string s0520 {
            get {
                return ResourceManager.GetString("s0520", resourceCulture);
            }
        }
        
        internal static string s0521 {
            get {
                return ResourceManager.GetString("s0521", resourceCulture);
            }
        }
        
        internal static string s0522 {
            get {
                return ResourceManager.GetString("s0522", resourceCulture);
            }
        }
        
        internal static string s0523 {
            get {
                return ResourceManager.GetString("s0523", resourceCulture);
            }
        }
        
        internal static string s0524 {
            get {
                return ResourceManager.GetString("s0524", resourceCulture);
            }
        }
        
        internal static string s0525 {
            get {
                return ResourceManager.GetString("s0525", resourceCulture);
            }
        }
        
        internal static string s0526 {
            get {
                return ResourceManager.GetString("s0526", resourceCulture);
            }
        }
        
        internal static string s0527 {
            get {
                return ResourceManager.GetString("s0527", resourceCulture);
            }
        }
        
        internal static string s0528 {
            get {
                return ResourceManager.GetString("s0528", resourceCulture);
            }
        }
        
        internal static string s0529 {
            get {
                return ResourceManager.GetString("s0529", resourceCulture);
            }
        }
        
        internal static string s0530 {
            get {
                return ResourceManager.GetString("s0530", resourceCulture);
            }
        }
        
        internal static string s0531 {
            get {
                return ResourceManager.GetString("s0531", resourceCulture);
            }
        }
        
        internal static string s0532 {
            get {
                return ResourceManager.GetString("s0532", resourceCulture);
            }
        }
        
        internal static string s0533 {
            get {
                return ResourceManager.GetString("s0533", resourceCulture);
            }
        }
        
        internal static string s0534 {
            get {
                return ResourceManager.GetString("s0534", resourceCulture);
            }
        }
        
        internal static string s0535 {
            get {
                return ResourceManager.GetString("s0535", resourceCulture);
            }
        }
        
        internal static string s0536 {
            get {
                return ResourceManager.GetString("s0536", resourceCulture);
            }
        }
        
        internal static string s0537 {
            get {
                return ResourceManager.GetString("s0537", resourceCulture);
            }
        }
        
        internal static string s0538 {
            get {
                return ResourceManager.GetString("s0538", resourceCulture);
            }
        }
        
        internal static string s0539 {
            get {
                return ResourceManager.GetString("s0539", resourceCulture);
            }
        }
        
        internal static string s0540 {
            get {
                return ResourceManager.GetString("s0540", resourceCulture);
            }
        }
        
        internal static string s0541 {
            get {
                return ResourceManager.GetString("s0541", resourceCulture);
            }
        }
        
        internal static string s0542 {
            get {
                return ResourceManager.GetString("s0542", resourceCulture);
            }
        }
        
        internal static string s0543 {
            get {
                return ResourceManager.GetString("s0543", resourceCulture);
            }
        }
        
        internal static string s0544 {
            get {
                return ResourceManager.GetString("s0544", resourceCulture);
            }
        }
        
        internal static string s0545 {
            get {
                return ResourceManager.GetString("s0545", resourceCulture);
            }
        }
        
        internal static string s0546 {
            get {
                return ResourceManager.GetString("s0546", resourceCulture);
            }
        }
        
        internal static string s0547 {
            get {
                return ResourceManager.GetString("s0547", resourceCulture);
            }
        }
        
        internal static string s0548 {
            get {
                return ResourceManager.GetString("s0548", resourceCulture);
            }
        }
        
        internal static string s0549 {
            get {
                return ResourceManager.GetString("s0549", resourceCulture);
            }
        }
        
        internal static string s0550 {
            get {
                return ResourceManager.GetString("s0550", resourceCulture);
            }
        }
        
        internal static string s0551 {
            get {
                return ResourceManager.GetString("s0551", resourceCulture);
            }
        }
        
        internal static string s0552 {
            get {
                return ResourceManager.GetString("s0552", resourceCulture);
            }
        }
        
        internal static string s0553 {
            get {
                return ResourceManager.GetString("s0553", resourceCulture);
            }
        }
        
        internal static string s0554 {
            get {
                return ResourceManager.GetString("s0554", resourceCulture);
            }
        }
        
        internal static string s0555 {
            get {
                return ResourceManager.GetString("s0555", resourceCulture);
            }
        }
        
        internal static string s0556 {
            get {
                return ResourceManager.GetString("s0556", resourceCulture);
            }
        }
        
        internal static string s0557 {
            get {
                return ResourceManager.GetString("s0557", resourceCulture);
            }
        }
        
        internal static string s0558 {
            get {
                return ResourceManager.GetString("s0558", resourceCulture);
            }
        }
        
        internal static string s0559 {
            get {
                return ResourceManager.GetString("s0559", resourceCulture);
            }
        }
        
        internal static string s0560 {
            get {
                return ResourceManager.GetString("s0560", resourceCulture);
            }
        }
        
        internal static string s0561 {
            get {
                return ResourceManager.GetString("s0561", resourceCulture);
            }
        }
        
        internal static string s0562 {
            get {
                return ResourceManager.GetString("s0562", resourceCulture);
            }
        }
        
        internal static string s0563 {
            get {
                return ResourceManager.GetString("s0563", resourceCulture);
            }
        }
        
        internal static string s0564 {
            get {
                return ResourceManager.GetString("s0564", resourceCulture);
            }
        }
        
        internal static string s0565 {
            get {
                return ResourceManager.GetString("s0565", resourceCulture);
            }
        }
        
        internal static string s0566 {
            get {
                return ResourceManager.GetString("s0566", resourceCulture);
            }
        }
        
        internal static string s0567 {
            get {
                return ResourceManager.GetString("s0567", resourceCulture);
            }
        }
        
        internal static string s0568 {
            get {
                return ResourceManager.GetString("s0568", resourceCulture);
            }
        }
        
        internal static string s0569 {
            get {
                return ResourceManager.GetString("s0569", resourceCulture);
            }
        }
        
        internal static string s0570 {
            get {
                return ResourceManager.GetString("s0570", resourceCulture);
            }
        }
        
        internal static string s0571 {
            get {
                return ResourceManager.GetString("s0571", resourceCulture);
            }
        }
        
        internal static string s0572 {
            get {
                return ResourceManager.GetString("s0572", resourceCulture);
            }
        }
        
        internal static string s0573 {
            get {
                return ResourceManager.GetString("s0573", resourceCulture);
            }
        }
        
        internal static string s0574 {
            get {
                return ResourceManager.GetString("s0574", resourceCulture);
            }
        }
        
        internal static string s0575 {
            get {
                return ResourceManager.GetString("s0575", resourceCulture);
            }
        }
        
        internal static string s0576 {
            get {
                return ResourceManager.GetString("s0576", resourceCulture);
            }
        }
        
        internal static string s0577 {
            get {
                return ResourceManager.GetString("s0577", resourceCulture);
            }
        }
        
        internal static string s0578 {
            get {
                return ResourceManager.GetString("s0578", resourceCulture);
            }
        }
        
        internal static string s0579 {
            get {
                return ResourceManager.GetString("s0579", resourceCulture);
            }
        }
        
        internal static string s0580 {
            get {
                return ResourceManager.GetString("s0580", resourceCulture);
            }
        }
        
        internal static string s0581 {
            get {
                return ResourceManager.GetString("s0581", resourceCulture);
            }
        }
        
        internal static string s0582 {
            get {
                return ResourceManager.GetString("s0582", resourceCulture);
            }
        }
        
        internal static string s0583 {
            get {
                return ResourceManager.GetString("s0583", resourceCulture);
            }
        }
        
        internal static string s0584 {
            get {
                return ResourceManager.GetString("s0584", resourceCulture);
            }
        }
        
        internal static string s0585 {
            get {
                return ResourceManager.GetString("s0585", resourceCulture);
            }
        }
        
        internal static string s0586 {
            get {
                return ResourceManager.GetString("s0586", resourceCulture);
            }
        }
        
        internal static string s0587 {
            get {
                return ResourceManager.GetString("s0587", resourceCulture);
            }
        }
        
        internal static string s0588 {
            get {
                return ResourceManager.GetString("s0588", resourceCulture);
            }
        }
        
        internal static string s0589 {
            get {
                return ResourceManager.GetString("s0589", resourceCulture);
            }
        }
        
        internal static string s0590 {
            get {
                return ResourceManager.GetString("s0590", resourceCulture);
            }
        }
        
        internal static string s0591 {
            get {
                return ResourceManager.GetString("s0591", resourceCulture);
            }
        }
        
        internal static string s0592 {
            get {
                return ResourceManager.GetString("s0592", resourceCulture);
            }
        }
        
        internal static string s0593 {
            get {
                return ResourceManager.GetString("s0593", resourceCulture);
            }
        }
        
        internal static string s0594 {
            get {
                return ResourceManager.GetString("s0594", resourceCulture);
            }
        }
        
        internal static string s0595 {
            get {
                return ResourceManager.GetString("s0595", resourceCulture);
            }
        }
        
        internal static string s0596 {
            get {
                return ResourceManager.GetString("s0596", resourceCulture);
            }
        }
        
        internal static string s0597 {
            get {
                return ResourceManager.GetString("s0597", resourceCulture);
            }
        }
        
        internal static string s0598 {
            get {
                return ResourceManager.GetString("s0598", resourceCulture);
            }
        }
        
        internal static string s0599 {
            get {
                return ResourceManager.GetString("s0599", resourceCulture);
            }
        }
        
        internal static string s0600 {
            get {
                return ResourceManager.GetString("s0600", resourceCulture);
            }
        }
        
        internal static string s0601 {
            get {
                return ResourceManager.GetString("s0601", resourceCulture);
            }
        }
        
        internal static string s0602 {
            get {
                return ResourceManager.GetString("s0602", resourceCulture);
            }
        }
        
        internal static string s0603 {
            get {
                return ResourceManager.GetString("s0603", resourceCulture);
            }
        }
        
        internal static string s0604 {
            get {
                return ResourceManager.GetString("s0604", resourceCulture);
            }
        }
        
        internal static string s0605 {
            get {
                return ResourceManager.GetString("s0605", resourceCulture);
            }
        }
        
        internal static string s0606 {
            get {
                return ResourceManager.GetString("s0606", resourceCulture);
            }
        }
        
        internal static string s0607 {
            get {
                return ResourceManager.GetString("s0607", resourceCulture);
            }
        }
        
        internal static string s0608 {
            get {
                return ResourceManager.GetString("s0608", resourceCulture);
            }
        }
        
        internal static string s0609 {
            get {
                return ResourceManager.GetString("s0609", resourceCulture);
            }
        }
        
        internal static string s0610 {
            get {
                return ResourceManager.GetString("s0610", resourceCulture);
            }
        }
        
        internal static string s0611 {
            get {
                return ResourceManager.GetString("s0611", resourceCulture);
            }
        }
        
        internal static string s0612 {
            get {
                return ResourceManager.GetString("s0612", resourceCulture);
            }
        }
        
        internal static string s0613 {
            get {
                return ResourceManager.GetString("s0613", resourceCulture);
            }
        }
        
        internal static string s0614 {
            get {
                return ResourceManager.GetString("s0614", resourceCulture);
            }
        }
        
        internal static string s0615 {
            get {
                return ResourceManager.GetString("s0615", resourceCulture);
            }
        }
        
        internal static string s0616 {
            get {
                return ResourceManager.GetString("s0616", resourceCulture);
            }
        }
        
        internal static string s0617 {
            get {
                return ResourceManager.GetString("s0617", resourceCulture);
            }
        }
        
        internal static string s0618 {
            get {
                return ResourceManager.GetString("s0618", resourceCulture);
            }
        }
        
        internal static string s0619 {
            get {
                return ResourceManager.GetString("s0619", resourceCulture);
            }
        }
        
        internal static string s0620 {
            get {
                return ResourceManager.GetString("s0620", resourceCulture);
            }
        }
        
        internal static string s0621 {
            get {
                return ResourceManager.GetString("s0621", resourceCulture);
            }
        }
        
        internal static string s0622 {
            get {
                return ResourceManager.GetString("s0622", resourceCulture);
            }
        }
        
        internal static string s0623 {
            get {
                return ResourceManager.GetString("s0623", resourceCulture);
            }
        }
        
        internal static string s0624 {
            get {
                return ResourceManager.GetString("s0624", resourceCulture);
            }
        }
        
        internal static string s0625 {
            get {
                return ResourceManager.GetString("s0625", resourceCulture);
            }
        }
        
        internal static string s0626 {
            get {
                return ResourceManager.GetString("s0626", resourceCulture);
            }
        }
        
        internal static string s0627 {
            get {
                return ResourceManager.GetString("s0627", resourceCulture);
            }
        }
        
        internal static string s0628 {
            get {
                return ResourceManager.GetString("s0628", resourceCulture);
            }
        }
        
        internal static string s0629 {
            get {
                return ResourceManager.GetString("s0629", resourceCulture);
            }
        }
        
        internal static string s0630 {
            get {
                return ResourceManager.GetString("s0630", resourceCulture);
            }
        }
        
        internal static string s0631 {
            get {
                return ResourceManager.GetString("s0631", resourceCulture);
            }
        }
        
        internal static string s0632 {
            get {
                return ResourceManager.GetString("s0632", resourceCulture);
            }
        }
        
        internal static string s0633 {
            get {
                return ResourceManager.GetString("s0633", resourceCulture);
            }
        }
        
        internal static string s0634 {
            get {
                return ResourceManager.GetString("s0634", resourceCulture);
            }
        }
        
        internal static string s0635 {
            get {
                return ResourceManager.GetString("s0635", resourceCulture);
            }
        }
        
        internal static string s0636 {
            get {
                return ResourceManager.GetString("s0636", resourceCulture);
            }
        }
        
        internal static string s0637 {
            get {
                return ResourceManager.GetString("s0637", resourceCulture);
            }
        }
        
        internal static string s0638 {
            get {
                return ResourceManager.GetString("s0638", resourceCulture);
            }
        }
        
        internal static string s0639 {
            get {
                return ResourceManager.GetString("s0639", resourceCulture);
            }
        }
        
        internal static string s0640 {
            get {
                return ResourceManager.GetString("s0640", resourceCulture);
            }
        }
        
        internal static string s0641 {
            get {
                return ResourceManager.GetString("s0641", resourceCulture);
            }
        }
        
        internal static string s0642 {
            get {
                return ResourceManager.GetString("s0642", resourceCulture);
            }
        }
        
        internal static string s0643 {
            get {
                return ResourceManager.GetString("s0643", resourceCulture);
            }
        }
        
        internal static string s0644 {
            get {
                return ResourceManager.GetString("s0644", resourceCulture);
            }
        }
        
        internal static string s0645 {
            get {
                return ResourceManager.GetString("s0645", resourceCulture);
            }
        }
        
        internal static string s0646 {
            get {
                return ResourceManager.GetString("s0646", resourceCulture);
            }
        }
        
        internal static string s0647 {
            get {
                return ResourceManager.GetString("s0647", resourceCulture);
            }
        }
        
        internal static string s0648 {
            get {
                return ResourceManager.GetString("s0648", resourceCulture);
            }
        }
        
        internal static string s0649 {
            get {
                return ResourceManager.GetString("s0649", resourceCulture);
            }
        }
        
        internal static string s0650 {
            get {
                return ResourceManager.GetString("s0650", resourceCulture);
            }
        }
        
        internal static string s0651 {
            get {
                return ResourceManager.GetString("s0651", resourceCulture);
            }
        }
        
        internal static string s0652 {
            get {
                return ResourceManager.GetString("s0652", resourceCulture);
            }
        }
        
        internal static string s0653 {
            get {
                return ResourceManager.GetString("s0653", resourceCulture);
            }
        }
        
        internal static string s0654 {
            get {
                return ResourceManager.GetString("s0654", resourceCulture);
            }
        }
        
        internal static string s0655 {
            get {
                return ResourceManager.GetString("s0655", resourceCulture);
            }
        }
        
        internal static string s0656 {
            get {
                return ResourceManager.GetString("s0656", resourceCulture);
            }
        }
        
        internal static string s0657 {
            get {
                return ResourceManager.GetString("s0657", resourceCulture);
            }
        }
        
        internal static string s0658 {
            get {
                return ResourceManager.GetString("s0658", resourceCulture);
            }
        }
        
        internal static string s0659 {
            get {
                return ResourceManager.GetString("s0659", resourceCulture);
            }
        }
    }
}

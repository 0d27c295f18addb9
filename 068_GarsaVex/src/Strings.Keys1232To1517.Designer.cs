namespace GarsaVex {
    internal partial class Strings {
        
        internal static string s1232 {
            get {
                return ResourceManager.GetString("s1232", resourceCulture);
            }
        }
        
        internal static string s1233 {
            get {
                return ResourceManager.GetString("s1233", resourceCulture);
            }
        }
        
        internal static string s1234 {
            get {
                return ResourceManager.GetString("s1234", resourceCulture);
            }
        }
        
        internal static string s1235 {
            get {
                return ResourceManager.GetString("s1235", resourceCulture);
            }
        }
        
        internal static string s1236 {
            get {
                return ResourceManager.GetString("s1236", resourceCulture);
            }
        }
        
        internal static string s1237 {
            get {
                return ResourceManager.GetString("s1237", resourceCulture);
            }
        }
        
        internal static string s1238 {
            get {
                return ResourceManager.GetString("s1238", resourceCulture);
            }
        }
        
        internal static string s1239 {
            get {
                return ResourceManager.GetString("s1239", resourceCulture);
            }
        }
        
        internal static string s1240 {
            get {
                return ResourceManager.GetString("s1240", resourceCulture);
            }
        }
        
        internal static string s1241 {
            get {
                return ResourceManager.GetString("s1241", resourceCulture);
            }
        }
        
        internal static string s1242 {
            get {
                return ResourceManager.GetString("s1242", resourceCulture);
            }
        }
        
        internal static string s1243 {
            get {
                return ResourceManager.GetString("s1243", resourceCulture);
            }
        }
        
        internal static string s1244 {
            get {
                return ResourceManager.GetString("s1244", resourceCulture);
            }
        }
        
        internal static string s1245 {
            get {
                return ResourceManager.GetString("s1245", resourceCulture);
            }
        }
        
        internal static string s1246 {
            get {
                return ResourceManager.GetString("s1246", resourceCulture);
            }
        }
        
        internal static string s1247 {
            get {
                return ResourceManager.GetString("s1247", resourceCulture);
            }
        }
        
        internal static string s1248 {
            get {
                return ResourceManager.GetString("s1248", resourceCulture);
            }
        }
        
        internal static string s1249 {
            get {
                return ResourceManager.GetString("s1249", resourceCulture);
            }
        }
        
        internal static string s1250 {
            get {
                return ResourceManager.GetString("s1250", resourceCulture);
            }
        }
        
        internal static string s1251 {
            get {
                return ResourceManager.GetString("s1251", resourceCulture);
            }
        }
        
        internal static string s1252 {
            get {
                return ResourceManager.GetString("s1252", resourceCulture);
            }
        }
        
        internal static string s1253 {
            get {
                return ResourceManager.GetString("s1253", resourceCulture);
            }
        }
        
        internal static string s1254 {
            get {
                return ResourceManager.GetString("s1254", resourceCulture);
            }
        }
        
        internal static string s1255 {
            get {
                return ResourceManager.GetString("s1255", resourceCulture);
            }
        }
        
        internal static string s1256 {
            get {
                return ResourceManager.GetString("s1256", resourceCulture);
            }
        }
        
        internal static string s1257 {
            get {
                return ResourceManager.GetString("s1257", resourceCulture);
            }
        }
        
        internal static string s1258 {
            get {
                return ResourceManager.GetString("s1258", resourceCulture);
            }
        }
        
        internal static string s1259 {
            get {
                return ResourceManager.GetString("s1259", resourceCulture);
            }
        }
        
        internal static string s1260 {
            get {
                return ResourceManager.GetString("s1260", resourceCulture);
            }
        }
        
        internal static string s1261 {
            get {
                return ResourceManager.GetString("s1261", resourceCulture);
            }
        }
        
        internal static string s1262 {
            get {
                return ResourceManager.GetString("s1262", resourceCulture);
            }
        }
        
        internal static string s1263 {
            get {
                return ResourceManager.GetString("s1263", resourceCulture);
            }
        }
        
        internal static string s1264 {
            get {
                return ResourceManager.GetString("s1264", resourceCulture);
            }
        }
        
        internal static string s1265 {
            get {
                return ResourceManager.GetString("s1265", resourceCulture);
            }
        }
        
        internal static string s1266 {
            get {
                return ResourceManager.GetString("s1266", resourceCulture);
            }
        }
        
        internal static string s1267 {
            get {
                return ResourceManager.GetString("s1267", resourceCulture);
            }
        }
        
        internal static string s1268 {
            get {
                return ResourceManager.GetString("s1268", resourceCulture);
            }
        }
        
        internal static string s1269 {
            get {
                return ResourceManager.GetString("s1269", resourceCulture);
            }
        }
        
        internal static string s1270 {
            get {
                return ResourceManager.GetString("s1270", resourceCulture);
            }
        }
        
        internal static string s1271 {
            get {
                return ResourceManager.GetString("s1271", resourceCulture);
            }
        }
        
        internal static string s1272 {
            get {
                return ResourceManager.GetString("s1272", resourceCulture);
            }
        }
        
        internal static string s1273 {
            get {
                return ResourceManager.GetString("s1273", resourceCulture);
            }
        }
        
        internal static string s1274 {
            get {
                return ResourceManager.GetString("s1274", resourceCulture);
            }
        }
        
        internal static string s1275 {
            get {
                return ResourceManager.GetString("s1275", resourceCulture);
            }
        }
        
        internal static string s1276 {
            get {
                return ResourceManager.GetString("s1276", resourceCulture);
            }
        }
        
        internal static string s1277 {
            get {
                return ResourceManager.GetString("s1277", resourceCulture);
            }
        }
        
        internal static string s1278 {
            get {
                return ResourceManager.GetString("s1278", resourceCulture);
            }
        }
        
        internal static string s1279 {
            get {
                return ResourceManager.GetString("s1279", resourceCulture);
            }
        }
        
        internal static string s1280 {
            get {
                return ResourceManager.GetString("s1280", resourceCulture);
            }
        }
        
        internal static string s1281 {
            get {
                return ResourceManager.GetString("s1281", resourceCulture);
            }
        }
        
        internal static string s1282 {
            get {
                return ResourceManager.GetString("s1282", resourceCulture);
            }
        }
        
        internal static string s1283 {
            get {
                return ResourceManager.GetString("s1283", resourceCulture);
            }
        }
        
        internal static string s1284 {
            get {
                return ResourceManager.GetString("s1284", resourceCulture);
            }
        }
        
        internal static string s1285 {
            get {
                return ResourceManager.GetString("s1285", resourceCulture);
            }
        }
        
        internal static string s1286 {
            get {
                return ResourceManager.GetString("s1286", resourceCulture);
            }
        }
        
        internal static string s1287 {
            get {
                return ResourceManager.GetString("s1287", resourceCulture);
            }
        }
        
        internal static string s1288 {
            get {
                return ResourceManager.GetString("s1288", resourceCulture);
            }
        }
        
        internal static string s1289 {
            get {
                return ResourceManager.GetString("s1289", resourceCulture);
            }
        }
        
        internal static string s1290 {
            get {
                return ResourceManager.GetString("s1290", resourceCulture);
            }
        }
        
        internal static string s1291 {
            get {
                return ResourceManager.GetString("s1291", resourceCulture);
            }
        }
        
        internal static string s1292 {
            get {
                return ResourceManager.GetString("s1292", resourceCulture);
            }
        }
        
        internal static string s1293 {
            get {
                return ResourceManager.GetString("s1293", resourceCulture);
            }
        }
        
        internal static string s1294 {
            get {
                return ResourceManager.GetString("s1294", resourceCulture);
            }
        }
        
        internal static string s1295 {
            get {
                return ResourceManager.GetString("s1295", resourceCulture);
            }
        }
        
        internal static string s1296 {
            get {
                return ResourceManager.GetString("s1296", resourceCulture);
            }
        }
        
        internal static string s1297 {
            get {
                return ResourceManager.GetString("s1297", resourceCulture);
            }
        }
        
        internal static string s1298 {
            get {
                return ResourceManager.GetString("s1298", resourceCulture);
            }
        }
        
        internal static string s1299 {
            get {
                return ResourceManager.GetString("s1299", resourceCulture);
            }
        }
        
        internal static string s1300 {
            get {
                return ResourceManager.GetString("s1300", resourceCulture);
            }
        }
        
        internal static string s1301 {
            get {
                return ResourceManager.GetString("s1301", resourceCulture);
            }
        }
        
        internal static string s1302 {
            get {
                return ResourceManager.GetString("s1302", resourceCulture);
            }
        }
        
        internal static string s1303 {
            get {
                return ResourceManager.GetString("s1303", resourceCulture);
            }
        }
        
        internal static string s1304 {
            get {
                return ResourceManager.GetString("s1304", resourceCulture);
            }
        }
        
        internal static string s1305 {
            get {
                return ResourceManager.GetString("s1305", resourceCulture);
            }
        }
        
        internal static string s1306 {
            get {
                return ResourceManager.GetString("s1306", resourceCulture);
            }
        }
        
        internal static string s1307 {
            get {
                return ResourceManager.GetString("s1307", resourceCulture);
            }
        }
        
        internal static string s1308 {
            get {
                return ResourceManager.GetString("s1308", resourceCulture);
            }
        }
        
        internal static string s1309 {
            get {
                return ResourceManager.GetString("s1309", resourceCulture);
            }
        }
        
        internal static string s1310 {
            get {
                return ResourceManager.GetString("s1310", resourceCulture);
            }
        }
        
        internal static string s1311 {
            get {
                return ResourceManager.GetString("s1311", resourceCulture);
            }
        }
        
        internal static string s1312 {
            get {
                return ResourceManager.GetString("s1312", resourceCulture);
            }
        }
        
        internal static string s1313 {
            get {
                return ResourceManager.GetString("s1313", resourceCulture);
            }
        }
        
        internal static string s1314 {
            get {
                return ResourceManager.GetString("s1314", resourceCulture);
            }
        }
        
        internal static string s1315 {
            get {
                return ResourceManager.GetString("s1315", resourceCulture);
            }
        }
        
        internal static string s1316 {
            get {
                return ResourceManager.GetString("s1316", resourceCulture);
            }
        }
        
        internal static string s1317 {
            get {
                return ResourceManager.GetString("s1317", resourceCulture);
            }
        }

        internal static string s1318 {
            get {
                return ResourceManager.GetString("s1318", resourceCulture);
            }
        }

        internal static string s1319 {
            get {
                return ResourceManager.GetString("s1319", resourceCulture);
            }
        }

        internal static string s1320 {
            get {
                return ResourceManager.GetString("s1320", resourceCulture);
            }
        }

        internal static string s1321 {
            get {
                return ResourceManager.GetString("s1321", resourceCulture);
            }
        }

        internal static string s1322 {
            get {
                return ResourceManager.GetString("s1322", resourceCulture);
            }
        }

        internal static string s1323 {
            get {
                return ResourceManager.GetString("s1323", resourceCulture);
            }
        }

        internal static string s1324 {
            get {
                return ResourceManager.GetString("s1324", resourceCulture);
            }
        }

        internal static string s1325 {
            get {
                return ResourceManager.GetString("s1325", resourceCulture);
            }
        }

        internal static string s1326 {
            get {
                return ResourceManager.GetString("s1326", resourceCulture);
            }
        }

        internal static string s1327 {
            get {
                return ResourceManager.GetString("s1327", resourceCulture);
            }
        }

        internal static string s1328 {
            get {
                return ResourceManager.GetString("s1328", resourceCulture);
            }
        }

        internal static string s1329 {
            get {
                return ResourceManager.GetString("s1329", resourceCulture);
            }
        }

        internal static string s1330 {
            get {
                return ResourceManager.GetString("s1330", resourceCulture);
            }
        }

        internal static string s1331 {
            get {
                return ResourceManager.GetString("s1331", resourceCulture);
            }
        }

        internal static string s1332 {
            get {
                return ResourceManager.GetString("s1332", resourceCulture);
            }
        }

        internal static string s1333 {
            get {
                return ResourceManager.GetString("s1333", resourceCulture);
            }
        }

        internal static string s1334 {
            get {
                return ResourceManager.GetString("s1334", resourceCulture);
            }
        }

        internal static string s1335 {
            get {
                return ResourceManager.GetString("s1335", resourceCulture);
            }
        }

        internal static string s1336 {
            get {
                return ResourceManager.GetString("s1336", resourceCulture);
            }
        }

        internal static string s1337 {
            get {
                return ResourceManager.GetString("s1337", resourceCulture);
            }
        }

        internal static string s1338 {
            get {
                return ResourceManager.GetString("s1338", resourceCulture);
            }
        }

        internal static string s1339 {
            get {
                return ResourceManager.GetString("s1339", resourceCulture);
            }
        }

        internal static string s1340 {
            get {
                return ResourceManager.GetString("s1340", resourceCulture);
            }
        }

        internal static string s1341 {
            get {
                return ResourceManager.GetString("s1341", resourceCulture);
            }
        }

        internal static string s1342 {
            get {
                return ResourceManager.GetString("s1342", resourceCulture);
            }
        }

        internal static string s1343 {
            get {
                return ResourceManager.GetString("s1343", resourceCulture);
            }
        }

        internal static string s1344 {
            get {
                return ResourceManager.GetString("s1344", resourceCulture);
            }
        }

        internal static string s1345 {
            get {
                return ResourceManager.GetString("s1345", resourceCulture);
            }
        }

        internal static string s1346 {
            get {
                return ResourceManager.GetString("s1346", resourceCulture);
            }
        }

        internal static string s1347 {
            get {
                return ResourceManager.GetString("s1347", resourceCulture);
            }
        }

        internal static string s1348 {
            get {
                return ResourceManager.GetString("s1348", resourceCulture);
            }
        }

        internal static string s1349 {
            get {
                return ResourceManager.GetString("s1349", resourceCulture);
            }
        }

        internal static string s1350 {
            get {
                return ResourceManager.GetString("s1350", resourceCulture);
            }
        }

        internal static string s1351 {
            get {
                return ResourceManager.GetString("s1351", resourceCulture);
            }
        }

        internal static string s1352 {
            get {
                return ResourceManager.GetString("s1352", resourceCulture);
            }
        }

        internal static string s1353 {
            get {
                return ResourceManager.GetString("s1353", resourceCulture);
            }
        }

        internal static string s1354 {
            get {
                return ResourceManager.GetString("s1354", resourceCulture);
            }
        }

        internal static string s1355 {
            get {
                return ResourceManager.GetString("s1355", resourceCulture);
            }
        }

        internal static string s1356 {
            get {
                return ResourceManager.GetString("s1356", resourceCulture);
            }
        }

        internal static string s1357 {
            get {
                return ResourceManager.GetString("s1357", resourceCulture);
            }
        }

        internal static string s1358 {
            get {
                return ResourceManager.GetString("s1358", resourceCulture);
            }
        }

        internal static string s1359 {
            get {
                return ResourceManager.GetString("s1359", resourceCulture);
            }
        }

        internal static string s1360 {
            get {
                return ResourceManager.GetString("s1360", resourceCulture);
            }
        }

        internal static string s1361 {
            get {
                return ResourceManager.GetString("s1361", resourceCulture);
            }
        }

        internal static string s1362 {
            get {
                return ResourceManager.GetString("s1362", resourceCulture);
            }
        }

        internal static string s1363 {
            get {
                return ResourceManager.GetString("s1363", resourceCulture);
            }
        }

        internal static string s1364 {
            get {
                return ResourceManager.GetString("s1364", resourceCulture);
            }
        }

        internal static string s1365 {
            get {
                return ResourceManager.GetString("s1365", resourceCulture);
            }
        }

        internal static string s1366 {
            get {
                return ResourceManager.GetString("s1366", resourceCulture);
            }
        }

        internal static string s1367 {
            get {
                return ResourceManager.GetString("s1367", resourceCulture);
            }
        }

        internal static string s1368 {
            get {
                return ResourceManager.GetString("s1368", resourceCulture);
            }
        }

        internal static string s1369 {
            get {
                return ResourceManager.GetString("s1369", resourceCulture);
            }
        }

        internal static string s1370 {
            get {
                return ResourceManager.GetString("s1370", resourceCulture);
            }
        }

        internal static string s1371 {
            get {
                return ResourceManager.GetString("s1371", resourceCulture);
            }
        }

        internal static string s1372 {
            get {
                return ResourceManager.GetString("s1372", resourceCulture);
            }
        }

        internal static string s1373 {
            get {
                return ResourceManager.GetString("s1373", resourceCulture);
            }
        }

        internal static string s1374 {
            get {
                return ResourceManager.GetString("s1374", resourceCulture);
            }
        }

        internal static string s1375 {
            get {
                return ResourceManager.GetString("s1375", resourceCulture);
            }
        }

        internal static string s1376 {
            get {
                return ResourceManager.GetString("s1376", resourceCulture);
            }
        }

        internal static string s1377 {
            get {
                return ResourceManager.GetString("s1377", resourceCulture);
            }
        }

        internal static string s1378 {
            get {
                return ResourceManager.GetString("s1378", resourceCulture);
            }
        }

        internal static string s1379 {
            get {
                return ResourceManager.GetString("s1379", resourceCulture);
            }
        }

        internal static string s1380 {
            get {
                return ResourceManager.GetString("s1380", resourceCulture);
            }
        }

        internal static string s1381 {
            get {
                return ResourceManager.GetString("s1381", resourceCulture);
            }
        }

        internal static string s1382 {
            get {
                return ResourceManager.GetString("s1382", resourceCulture);
            }
        }

        internal static string s1383 {
            get {
                return ResourceManager.GetString("s1383", resourceCulture);
            }
        }

        internal static string s1384 {
            get {
                return ResourceManager.GetString("s1384", resourceCulture);
            }
        }

        internal static string s1385 {
            get {
                return ResourceManager.GetString("s1385", resourceCulture);
            }
        }

        internal static string s1386 {
            get {
                return ResourceManager.GetString("s1386", resourceCulture);
            }
        }

        internal static string s1387 {
            get {
                return ResourceManager.GetString("s1387", resourceCulture);
            }
        }

        internal static string s1388 {
            get {
                return ResourceManager.GetString("s1388", resourceCulture);
            }
        }

        internal static string s1389 {
            get {
                return ResourceManager.GetString("s1389", resourceCulture);
            }
        }

        internal static string s1390 {
            get {
                return ResourceManager.GetString("s1390", resourceCulture);
            }
        }

        internal static string s1391 {
            get {
                return ResourceManager.GetString("s1391", resourceCulture);
            }
        }

        internal static string s1392 {
            get {
                return ResourceManager.GetString("s1392", resourceCulture);
            }
        }

        internal static string s1393 {
            get {
                return ResourceManager.GetString("s1393", resourceCulture);
            }
        }

        internal static string s1394 {
            get {
                return ResourceManager.GetString("s1394", resourceCulture);
            }
        }

        internal static string s1395 {
            get {
                return ResourceManager.GetString("s1395", resourceCulture);
            }
        }

        internal static string s1396 {
            get {
                return ResourceManager.GetString("s1396", resourceCulture);
            }
        }

        internal static string s1397 {
            get {
                return ResourceManager.GetString("s1397", resourceCulture);
            }
        }

        internal static string s1398 {
            get {
                return ResourceManager.GetString("s1398", resourceCulture);
            }
        }

        internal static string s1399 {
            get {
                return ResourceManager.GetString("s1399", resourceCulture);
            }
        }

        internal static string s1400 {
            get {
                return ResourceManager.GetString("s1400", resourceCulture);
            }
        }

        internal static string s1401 {
            get {
                return ResourceManager.GetString("s1401", resourceCulture);
            }
        }

        internal static string s1402 {
            get {
                return ResourceManager.GetString("s1402", resourceCulture);
            }
        }

        internal static string s1403 {
            get {
                return ResourceManager.GetString("s1403", resourceCulture);
            }
        }

        internal static string s1404 {
            get {
                return ResourceManager.GetString("s1404", resourceCulture);
            }
        }

        internal static string s1405 {
            get {
                return ResourceManager.GetString("s1405", resourceCulture);
            }
        }

        internal static string s1406 {
            get {
                return ResourceManager.GetString("s1406", resourceCulture);
            }
        }

        internal static string s1407 {
            get {
                return ResourceManager.GetString("s1407", resourceCulture);
            }
        }

        internal static string s1408 {
            get {
                return ResourceManager.GetString("s1408", resourceCulture);
            }
        }

        internal static string s1409 {
            get {
                return ResourceManager.GetString("s1409", resourceCulture);
            }
        }

        internal static string s1410 {
            get {
                return ResourceManager.GetString("s1410", resourceCulture);
            }
        }

        internal static string s1411 {
            get {
                return ResourceManager.GetString("s1411", resourceCulture);
            }
        }

        internal static string s1412 {
            get {
                return ResourceManager.GetString("s1412", resourceCulture);
            }
        }

        internal static string s1413 {
            get {
                return ResourceManager.GetString("s1413", resourceCulture);
            }
        }

        internal static string s1414 {
            get {
                return ResourceManager.GetString("s1414", resourceCulture);
            }
        }

        internal static string s1415 {
            get {
                return ResourceManager.GetString("s1415", resourceCulture);
            }
        }

        internal static string s1416 {
            get {
                return ResourceManager.GetString("s1416", resourceCulture);
            }
        }

        internal static string s1417 {
            get {
                return ResourceManager.GetString("s1417", resourceCulture);
            }
        }

        internal static string s1418 {
            get {
                return ResourceManager.GetString("s1418", resourceCulture);
            }
        }

        internal static string s1419 {
            get {
                return ResourceManager.GetString("s1419", resourceCulture);
            }
        }

        internal static string s1420 {
            get {
                return ResourceManager.GetString("s1420", resourceCulture);
            }
        }

        internal static string s1421 {
            get {
                return ResourceManager.GetString("s1421", resourceCulture);
            }
        }

        internal static string s1422 {
            get {
                return ResourceManager.GetString("s1422", resourceCulture);
            }
        }

        internal static string s1423 {
            get {
                return ResourceManager.GetString("s1423", resourceCulture);
            }
        }

        internal static string s1424 {
            get {
                return ResourceManager.GetString("s1424", resourceCulture);
            }
        }

        internal static string s1425 {
            get {
                return ResourceManager.GetString("s1425", resourceCulture);
            }
        }

        internal static string s1426 {
            get {
                return ResourceManager.GetString("s1426", resourceCulture);
            }
        }

        internal static string s1427 {
            get {
                return ResourceManager.GetString("s1427", resourceCulture);
            }
        }

        internal static string s1428 {
            get {
                return ResourceManager.GetString("s1428", resourceCulture);
            }
        }

        internal static string s1429 {
            get {
                return ResourceManager.GetString("s1429", resourceCulture);
            }
        }

        internal static string s1430 {
            get {
                return ResourceManager.GetString("s1430", resourceCulture);
            }
        }

        internal static string s1431 {
            get {
                return ResourceManager.GetString("s1431", resourceCulture);
            }
        }

        internal static string s1432 {
            get {
                return ResourceManager.GetString("s1432", resourceCulture);
            }
        }

        internal static string s1433 {
            get {
                return ResourceManager.GetString("s1433", resourceCulture);
            }
        }

        internal static string s1434 {
            get {
                return ResourceManager.GetString("s1434", resourceCulture);
            }
        }

        internal static string s1435 {
            get {
                return ResourceManager.GetString("s1435", resourceCulture);
            }
        }

        internal static string s1436 {
            get {
                return ResourceManager.GetString("s1436", resourceCulture);
            }
        }

        internal static string s1437 {
            get {
                return ResourceManager.GetString("s1437", resourceCulture);
            }
        }

        internal static string s1438 {
            get {
                return ResourceManager.GetString("s1438", resourceCulture);
            }
        }

        internal static string s1439 {
            get {
                return ResourceManager.GetString("s1439", resourceCulture);
            }
        }

        internal static string s1440 {
            get {
                return ResourceManager.GetString("s1440", resourceCulture);
            }
        }

        internal static string s1441 {
            get {
                return ResourceManager.GetString("s1441", resourceCulture);
            }
        }

        internal static string s1442 {
            get {
                return ResourceManager.GetString("s1442", resourceCulture);
            }
        }

        internal static string s1443 {
            get {
                return ResourceManager.GetString("s1443", resourceCulture);
            }
        }

        internal static string s1444 {
            get {
                return ResourceManager.GetString("s1444", resourceCulture);
            }
        }

        internal static string s1445 {
            get {
                return ResourceManager.GetString("s1445", resourceCulture);
            }
        }

        internal static string s1446 {
            get {
                return ResourceManager.GetString("s1446", resourceCulture);
            }
        }

        internal static string s1447 {
            get {
                return ResourceManager.GetString("s1447", resourceCulture);
            }
        }

        internal static string s1448 {
            get {
                return ResourceManager.GetString("s1448", resourceCulture);
            }
        }

        internal static string s1449 {
            get {
                return ResourceManager.GetString("s1449", resourceCulture);
            }
        }

        internal static string s1450 {
            get {
                return ResourceManager.GetString("s1450", resourceCulture);
            }
        }

        internal static string s1451 {
            get {
                return ResourceManager.GetString("s1451", resourceCulture);
            }
        }

        internal static string s1452 {
            get {
                return ResourceManager.GetString("s1452", resourceCulture);
            }
        }

        internal static string s1453 {
            get {
                return ResourceManager.GetString("s1453", resourceCulture);
            }
        }

        internal static string s1454 {
            get {
                return ResourceManager.GetString("s1454", resourceCulture);
            }
        }

        internal static string s1455 {
            get {
                return ResourceManager.GetString("s1455", resourceCulture);
            }
        }

        internal static string s1456 {
            get {
                return ResourceManager.GetString("s1456", resourceCulture);
            }
        }

        internal static string s1457 {
            get {
                return ResourceManager.GetString("s1457", resourceCulture);
            }
        }

        internal static string s1458 {
            get {
                return ResourceManager.GetString("s1458", resourceCulture);
            }
        }

        internal static string s1459 {
            get {
                return ResourceManager.GetString("s1459", resourceCulture);
            }
        }

        internal static string s1460 {
            get {
                return ResourceManager.GetString("s1460", resourceCulture);
            }
        }

        internal static string s1461 {
            get {
                return ResourceManager.GetString("s1461", resourceCulture);
            }
        }

        internal static string s1462 {
            get {
                return ResourceManager.GetString("s1462", resourceCulture);
            }
        }

        internal static string s1463 {
            get {
                return ResourceManager.GetString("s1463", resourceCulture);
            }
        }

        internal static string s1464 {
            get {
                return ResourceManager.GetString("s1464", resourceCulture);
            }
        }

        internal static string s1465 {
            get {
                return ResourceManager.GetString("s1465", resourceCulture);
            }
        }

        internal static string s1466 {
            get {
                return ResourceManager.GetString("s1466", resourceCulture);
            }
        }

        internal static string s1467 {
            get {
                return ResourceManager.GetString("s1467", resourceCulture);
            }
        }

        internal static string s1468 {
            get {
                return ResourceManager.GetString("s1468", resourceCulture);
            }
        }

        internal static string s1469 {
            get {
                return ResourceManager.GetString("s1469", resourceCulture);
            }
        }

        internal static string s1470 {
            get {
                return ResourceManager.GetString("s1470", resourceCulture);
            }
        }

        internal static string s1471 {
            get {
                return ResourceManager.GetString("s1471", resourceCulture);
            }
        }

        internal static string s1472 {
            get {
                return ResourceManager.GetString("s1472", resourceCulture);
            }
        }

        internal static string s1473 {
            get {
                return ResourceManager.GetString("s1473", resourceCulture);
            }
        }

        internal static string s1474 {
            get {
                return ResourceManager.GetString("s1474", resourceCulture);
            }
        }

        internal static string s1475 {
            get {
                return ResourceManager.GetString("s1475", resourceCulture);
            }
        }

        internal static string s1476 {
            get {
                return ResourceManager.GetString("s1476", resourceCulture);
            }
        }

        internal static string s1477 {
            get {
                return ResourceManager.GetString("s1477", resourceCulture);
            }
        }

        internal static string s1478 {
            get {
                return ResourceManager.GetString("s1478", resourceCulture);
            }
        }

        internal static string s1479 {
            get {
                return ResourceManager.GetString("s1479", resourceCulture);
            }
        }

        internal static string s1480 {
            get {
                return ResourceManager.GetString("s1480", resourceCulture);
            }
        }

        internal static string s1481 {
            get {
                return ResourceManager.GetString("s1481", resourceCulture);
            }
        }

        internal static string s1482 {
            get {
                return ResourceManager.GetString("s1482", resourceCulture);
            }
        }

        internal static string s1483 {
            get {
                return ResourceManager.GetString("s1483", resourceCulture);
            }
        }

        internal static string s1484 {
            get {
                return ResourceManager.GetString("s1484", resourceCulture);
            }
        }

        internal static string s1485 {
            get {
                return ResourceManager.GetString("s1485", resourceCulture);
            }
        }

        internal static string s1486 {
            get {
                return ResourceManager.GetString("s1486", resourceCulture);
            }
        }

        internal static string s1487 {
            get {
                return ResourceManager.GetString("s1487", resourceCulture);
            }
        }

        internal static string s1488 {
            get {
                return ResourceManager.GetString("s1488", resourceCulture);
            }
        }

        internal static string s1489 {
            get {
                return ResourceManager.GetString("s1489", resourceCulture);
            }
        }

        internal static string s1490 {
            get {
                return ResourceManager.GetString("s1490", resourceCulture);
            }
        }

        internal static string s1491 {
            get {
                return ResourceManager.GetString("s1491", resourceCulture);
            }
        }

        internal static string s1492 {
            get {
                return ResourceManager.GetString("s1492", resourceCulture);
            }
        }

        internal static string s1493 {
            get {
                return ResourceManager.GetString("s1493", resourceCulture);
            }
        }

        internal static string s1494 {
            get {
                return ResourceManager.GetString("s1494", resourceCulture);
            }
        }

        internal static string s1495 {
            get {
                return ResourceManager.GetString("s1495", resourceCulture);
            }
        }

        internal static string s1496 {
            get {
                return ResourceManager.GetString("s1496", resourceCulture);
            }
        }

        internal static string s1497 {
            get {
                return ResourceManager.GetString("s1497", resourceCulture);
            }
        }

        internal static string s1498 {
            get {
                return ResourceManager.GetString("s1498", resourceCulture);
            }
        }

        internal static string s1499 {
            get {
                return ResourceManager.GetString("s1499", resourceCulture);
            }
        }

        internal static string s1500 {
            get {
                return ResourceManager.GetString("s1500", resourceCulture);
            }
        }

        internal static string s1501 {
            get {
                return ResourceManager.GetString("s1501", resourceCulture);
            }
        }

        internal static string s1502 {
            get {
                return ResourceManager.GetString("s1502", resourceCulture);
            }
        }

        internal static string s1503 {
            get {
                return ResourceManager.GetString("s1503", resourceCulture);
            }
        }

        internal static string s1504 {
            get {
                return ResourceManager.GetString("s1504", resourceCulture);
            }
        }

        internal static string s1505 {
            get {
                return ResourceManager.GetString("s1505", resourceCulture);
            }
        }

        internal static string s1506 {
            get {
                return ResourceManager.GetString("s1506", resourceCulture);
            }
        }

        internal static string s1507 {
            get {
                return ResourceManager.GetString("s1507", resourceCulture);
            }
        }

        internal static string s1508 {
            get {
                return ResourceManager.GetString("s1508", resourceCulture);
            }
        }

        internal static string s1509 {
            get {
                return ResourceManager.GetString("s1509", resourceCulture);
            }
        }

        internal static string s1510 {
            get {
                return ResourceManager.GetString("s1510", resourceCulture);
            }
        }

        internal static string s1511 {
            get {
                return ResourceManager.GetString("s1511", resourceCulture);
            }
        }

        internal static string s1512 {
            get {
                return ResourceManager.GetString("s1512", resourceCulture);
            }
        }

        internal static string s1513 {
            get {
                return ResourceManager.GetString("s1513", resourceCulture);
            }
        }

        internal static string s1514 {
            get {
                return ResourceManager.GetString("s1514", resourceCulture);
            }
        }

        internal static string s1515 {
            get {
                return ResourceManager.GetString("s1515", resourceCulture);
            }
        }

        internal static string s1516 {
            get {
                return ResourceManager.GetString("s1516", resourceCulture);
            }
        }

        internal static string s1517 {
            get {
                return ResourceManager.GetString("s1517", resourceCulture);
            }
        }
    }
}

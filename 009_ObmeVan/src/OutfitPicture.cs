/*
 * Plans a tool-change sequence as a chain of OutfitPicture objects, where each picture holds one
 * layout of the positions list and the single move that produced it from its FatherPicture. The
 * caller fills PositionsList with LoadStartingOutfit and FinalPositionsList with LoadFinalOutfit,
 * then calls ComputeOutfit on that root picture. ComputeOutfit checks the two outfits while the
 * global ConfigurationsOk flag is false, then tries move rules 1 to 8 in order. It builds at most
 * one child from a copy of the list and recurses into it. Once every tool-changer position matches
 * the target, the chain is written in move order to mGlobals.ChangingSequence; failures come back
 * only as text in OutErr.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using RalneVo.Tecno.v2;

namespace ObmeVan
{
    internal class OutfitPicture
    {
        /// <summary>
        /// Children found by ComputeOutfit. At most one is added per call, because the first rule
        /// that matches stops the search, and the field is set to null once the children have been
        /// computed.
        /// </summary>
        private List<OutfitPicture> PictureList;
        /// <summary>
        /// Taken from mGlobals.myPars when the picture is built and used as a 1-based index into
        /// PositionsList. When it is not positive, rules 1, 6 and 7 end with message 315 as soon as
        /// they need it.
        /// </summary>
        private int HandLoadingPosition;
        /// <summary>
        /// Number of moves from the root: 0 after LoadStartingOutfit, and each child gets its
        /// father's value plus 1. ComputeOutfit uses it as the count of FatherPicture links to
        /// follow when it writes the sequence.
        /// </summary>
        public int PictureStep;
        /// <summary>
        /// ToolId, FromPosition and ToPosition describe the move from FatherPicture to this
        /// picture. A ToPosition of 0 is set when a tool is blanked out of the list, and a
        /// FromPosition of 0 is set when a tool is written into an empty slot from nowhere in the
        /// list.
        /// </summary>
        public int ToolId;
        public int FromPosition;
        public int ToPosition;
        /// <summary>
        /// The code addresses an entry both by loop index and by PositionId - 1, so item i must
        /// have PositionId i + 1. FinalPositionsList must line up with this list item for item.
        /// </summary>
        public List<OutfitPosition> PositionsList;
        /// <summary>
        /// Children receive this same list reference, so every picture of one search shares the
        /// target and it must not change while ComputeOutfit runs.
        /// </summary>
        public List<OutfitPosition> FinalPositionsList;
        /// <summary>
        /// Null for the root. CheckSchemaOk and the sequence walk in ComputeOutfit both climb
        /// through this link and stop at the root.
        /// </summary>
        public OutfitPicture FatherPicture;

        /// <summary>
        /// The object initializers in ComputeOutfit run after this body, so the PositionsList and
        /// FinalPositionsList they supply replace the empty lists made here.
        /// </summary>
        public OutfitPicture()
        {
            PictureList = new List<OutfitPicture>();
            PositionsList = new List<OutfitPosition>();
            FinalPositionsList = new List<OutfitPosition>();
            HandLoadingPosition = mGlobals.myPars.HandLoadingPosition;
        }

        /// <summary>
        /// Marks this picture as the root at step 0. The Outfit returned by reference is dropped
        /// with the local.
        /// </summary>
        public void LoadStartingOutfit(int OutfitNumber)
        {
            Outfit outfit = null;
            mGlobals.LoadOutfit(OutfitNumber, ref PositionsList, ref outfit);
            PictureStep = 0;
        }

        /// <summary>
        /// Must be called together with LoadStartingOutfit before ComputeOutfit, because
        /// ComputeOutfit reads FinalPositionsList at the same indexes as PositionsList.
        /// </summary>
        public void LoadFinalOutfit(int OutfitNumber)
        {
            Outfit outfit = null;
            mGlobals.LoadOutfit(OutfitNumber, ref FinalPositionsList, ref outfit);
        }

        /// <summary>
        /// Finds the next move for this picture and recurses into the child it creates, until the
        /// layout matches the target or no rule applies. On error it prefixes a message to OutErr
        /// and returns. Success is visible only through mGlobals.ChangingSequence being replaced.
        /// Call it once per picture, since PictureList is null afterwards.
        /// </summary>
        public void ComputeOutfit(ref string OutErr)
        {
            // The consistency check runs until it passes once. Because ConfigurationsOk is global,
            // child pictures and later searches skip it. A failing check returns before the flag
            // is set, so it is repeated on the next call.
            if (!mGlobals.ConfigurationsOk)
            {
                // With an empty PositionsList this is -1 and the loop does nothing. A
                // FinalPositionsList shorter than PositionsList makes the indexing below throw.
                int lastIndex = checked(PositionsList.Count - 1);
                int index;
                for (index = 0; index <= lastIndex; index = checked(index + 1))
                {
                    var cars = this.PositionsList[index];
                    var finalPars = this.FinalPositionsList[index];
                    // Only tool-changer positions are checked, and position id 493 is left out
                    // here; the move rules below also never choose it as a target.
                    if (cars.ToolChanger != 0 && cars.PositionId != 493)
                    {
                        // Both the starting tool and the target tool must be accepted at their own
                        // position. An empty name skips its check, and each failure gets its own
                        // message, 312 or 313.
                        if (Operators.CompareString(cars.ToolName, "", false) != 0 && !mGlobals.VerificaDisponibilitaBoccola(cars.PositionId, cars.ToolName, ref PositionsList, ref OutErr))
                        {
                            OutErr = mGlobals.mMsg.GetMessage(312) + " " + OutErr;
                            return;
                        }
                        if (Operators.CompareString(finalPars.ToolName, "", false) != 0 && !mGlobals.VerificaDisponibilitaBoccola(finalPars.PositionId, finalPars.ToolName, ref FinalPositionsList, ref OutErr))
                        {
                            OutErr = mGlobals.mMsg.GetMessage(313) + " " + OutErr;
                            return;
                        }
                        // A position whose tool changes may hold, neither before nor after, a tool
                        // whose codSubWork lies in 65 to 69 inclusive. For example, codSubWork 67
                        // with differing names gives message 347.
                        if (Operators.CompareString(cars.ToolName, finalPars.ToolName, false) != 0)
                        {
                            if (Operators.CompareString(cars.ToolName, "", false) != 0 && cars.codSubWork >= 65 & cars.codSubWork <= 69)
                            {
                                OutErr = mGlobals.mMsg.GetMessage(347) + " " + OutErr;
                                return;
                            }
                            if (Operators.CompareString(finalPars.ToolName, "", false) != 0 && finalPars.codSubWork >= 65 & finalPars.codSubWork <= 69)
                            {
                                OutErr = mGlobals.mMsg.GetMessage(347) + " " + OutErr;
                                return;
                            }
                        }
                    }
                }
                mGlobals.ConfigurationsOk = true;
            }
            // allPositionsFinal can only turn false. Every rule that creates a child also needs
            // this position's two names to differ, so the flag stays true only when no child was
            // made and every tool-changer position already matched.
            bool allPositionsFinal = true;
            bool OutSchemaFound = false;
            // Rules are tried in order 1 to 8, and within a rule positions are scanned from the
            // first. The first match creates one child and then leaves the switch, the for loop
            // and the do loop in turn.
            int step = 1;
            do
            {
                int lastIndex = checked(PositionsList.Count - 1);
                int index;
                for (index = 0; index <= lastIndex; index = checked(index + 1))
                {
                    var cars = this.PositionsList[index];
                    var finalPars = this.FinalPositionsList[index];
                    if (cars.ToolChanger != 0)
                    {
                        if (Operators.CompareString(cars.ToolName, finalPars.ToolName, false) != 0)
                        {
                            allPositionsFinal = false;
                        }
                        switch (step)
                        {
                            // Rule 1 handles a tool that appears nowhere in the target outfit, so
                            // it must leave the list. Because & does not short-circuit,
                            // FindToolPosition is still called for an empty name, but the whole
                            // test is false then.
                            case 1:
                                if (!(Operators.CompareString(cars.ToolName, "", false) == 0) & !(Operators.CompareString(cars.ToolName, finalPars.ToolName, false) == 0) & FindToolPosition(cars.ToolName, ref FinalPositionsList) == 0)
                                {
                                    if (HandLoadingPosition > 0)
                                    {
                                        // If the hand-loading slot holds a tool and this is a
                                        // different position, that slot's tool is unloaded first.
                                        // The current tool is then handled by a later picture once
                                        // the slot is empty.
                                        if (!(Operators.CompareString(PositionsList[checked(HandLoadingPosition - 1)].ToolName, "", false) == 0) & !(cars.PositionId == HandLoadingPosition))
                                        {
                                            var newPositionsList = GetListCopy();
                                            // ToolId is read in this initializer before the next
                                            // statement blanks the name. Swapping the two would
                                            // look up an empty tool name.
                                            var picture = new OutfitPicture
                                            {
                                                ToolId = GetToolId(newPositionsList[checked(HandLoadingPosition - 1)].ToolName),
                                                FromPosition = HandLoadingPosition,
                                                ToPosition = 0,
                                                FatherPicture = this,
                                                PictureStep = checked(PictureStep + 1),
                                                PositionsList = newPositionsList,
                                                FinalPositionsList = FinalPositionsList
                                            };
                                            newPositionsList[checked(HandLoadingPosition - 1)].ToolName = "";
                                            PictureList.Add(picture);
                                            OutSchemaFound = true;
                                            break;
                                        }
                                        else
                                        {
                                            // When the hand-loading slot is free, or is this very
                                            // position, the tool is checked against the
                                            // hand-loading position. If it passes, the tool is
                                            // removed from its own slot with ToPosition 0.
                                            if (mGlobals.VerificaDisponibilitaBoccola(mGlobals.myPars.HandLoadingPosition, cars.ToolName, ref PositionsList, ref OutErr))
                                            {
                                                var newPositionsUListtList = GetListCopy();
                                                var picture = new OutfitPicture
                                                {
                                                    ToolId = GetToolId(newPositionsUListtList[index].ToolName),
                                                    FromPosition = cars.PositionId,
                                                    ToPosition = 0,
                                                    FatherPicture = this,
                                                    PictureStep = checked(PictureStep + 1),
                                                    PositionsList = newPositionsUListtList,
                                                    FinalPositionsList = FinalPositionsList
                                                };
                                                newPositionsUListtList[index].ToolName = "";
                                                PictureList.Add(picture);
                                                OutSchemaFound = true;
                                                break;
                                            }
                                            else
                                            {
                                                OutErr = mGlobals.mMsg.GetMessage(313) + " " + OutErr;
                                                return;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        OutErr = mGlobals.mMsg.GetMessage(315) + " " + OutErr;
                                        return;
                                    }
                                }

                                break;

                            // Rules 2 and 4 share this code. They move a tool straight to the
                            // first position holding it in the target, provided that position
                            // exists, is neither the hand-loading slot nor 493, is empty now and
                            // accepts the tool. Example: tool T at position 3 with an empty target
                            // position 7 gives a child with 3 blank, 7 holding T, FromPosition 3
                            // and ToPosition 7.
                            case 2:
                            case 4:
                                {
                                    if (Operators.CompareString(cars.ToolName, "", false) != 0)
                                    {
                                        int finalPositionId = FindToolPosition(cars.ToolName, ref FinalPositionsList);
                                        // The | operands are all evaluated, but && stops before
                                        // finalPositionId - 1 is used as an index when the target
                                        // position is 0.
                                        if (!(Operators.CompareString(cars.ToolName, finalPars.ToolName, false) == 0 | finalPositionId == 0 | finalPositionId == HandLoadingPosition | finalPositionId == 493) && Operators.CompareString(PositionsList[checked(finalPositionId - 1)].ToolName, "", false) == 0 && mGlobals.VerificaDisponibilitaBoccola(finalPositionId, cars.ToolName, ref PositionsList, ref OutErr))
                                        {
                                            var newPositionsList = GetListCopy();
                                            newPositionsList[checked(cars.PositionId - 1)].ToolName = "";
                                            newPositionsList[checked(finalPositionId - 1)].ToolName = cars.ToolName;
                                            var picture = new OutfitPicture
                                            {
                                                ToolId = GetToolId(cars.ToolName),
                                                FromPosition = cars.PositionId,
                                                ToPosition = finalPositionId,
                                                FatherPicture = this,
                                                PictureStep = checked(PictureStep + 1),
                                                PositionsList = newPositionsList,
                                                FinalPositionsList = FinalPositionsList
                                            };
                                            PictureList.Add(picture);
                                            OutSchemaFound = true;
                                            break;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }

                                    break;
                                }

                            // Rule 3 clears a tool's target position when another tool,
                            // itemToMove, sits there. It moves that other tool to a free
                            // tool-changer slot and leaves the original tool for rule 2 on a later
                            // picture.
                            case 3:
                                {
                                    if (Operators.CompareString(cars.ToolName, "", false) != 0)
                                    {
                                        int fromToolPositionId = FindToolPosition(cars.ToolName, ref FinalPositionsList);
                                        if (!(Operators.CompareString(cars.ToolName, finalPars.ToolName, false) == 0 | fromToolPositionId == 0 | fromToolPositionId == 493) && Operators.CompareString(PositionsList[checked(fromToolPositionId - 1)].ToolName, "", false) != 0)
                                        {
                                            string itemToMove = PositionsList[checked(fromToolPositionId - 1)].ToolName;
                                            // This copy is only a trial layout, with the tool
                                            // placed on its target, so that the availability check
                                            // sees that slot as taken. The child is built from a
                                            // second, fresh copy.
                                            var newPositionsList = GetListCopy();
                                            newPositionsList[checked(fromToolPositionId - 1)].ToolName = cars.ToolName;
                                            // The first empty tool-changer position in list order
                                            // that accepts itemToMove wins. The break inside
                                            // leaves only the foreach; the test after the loop
                                            // then leaves the switch.
                                            foreach (OutfitPosition _param1 in newPositionsList)
                                            {
                                                var pars = _param1;
                                                if (Operators.CompareString(pars.ToolName, "", false) == 0 & pars.ToolChanger != 0)
                                                {
                                                    if (mGlobals.VerificaDisponibilitaBoccola(pars.PositionId, itemToMove, ref newPositionsList, ref OutErr))
                                                    {
                                                        var newPositionsUListtList = GetListCopy();
                                                        newPositionsUListtList[checked(fromToolPositionId - 1)].ToolName = "";
                                                        newPositionsUListtList[checked(pars.PositionId - 1)].ToolName = itemToMove;
                                                        var picture = new OutfitPicture
                                                        {
                                                            ToolId = GetToolId(itemToMove),
                                                            FromPosition = fromToolPositionId,
                                                            ToPosition = pars.PositionId,
                                                            FatherPicture = this,
                                                            PictureStep = checked(PictureStep + 1),
                                                            PositionsList = newPositionsUListtList,
                                                            FinalPositionsList = FinalPositionsList
                                                        };
                                                        PictureList.Add(picture);
                                                        OutSchemaFound = true;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (OutSchemaFound)
                                            {
                                                break;
                                            }
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }

                                    break;
                                }

                            // Rule 5 deals with a tool that belongs at another target position. If
                            // the hand-loading slot is occupied, its tool is unloaded; otherwise
                            // this tool is removed from the list. Rules 6 and 7 can then write
                            // target tools into empty slots.
                            case 5:
                                {
                                    if (Operators.CompareString(cars.ToolName, "", false) != 0)
                                    {
                                        int finalPositionId = FindToolPosition(cars.ToolName, ref FinalPositionsList);
                                        if (!(Operators.CompareString(cars.ToolName, finalPars.ToolName, false) == 0 | finalPositionId == 0 | finalPositionId == 493))
                                        {
                                            // This test reads mGlobals.myPars directly, while the
                                            // indexing below uses the field copied at
                                            // construction.
                                            if (mGlobals.myPars.HandLoadingPosition > 0)
                                            {
                                                // Even when this position is the hand-loading slot
                                                // itself, an occupied slot takes this branch and
                                                // unloads its own tool.
                                                if (Operators.CompareString(PositionsList[checked(HandLoadingPosition - 1)].ToolName, "", false) != 0)
                                                {
                                                    var newPositionsList = GetListCopy();
                                                    var picture = new OutfitPicture
                                                    {
                                                        ToolId = GetToolId(newPositionsList[checked(HandLoadingPosition - 1)].ToolName),
                                                        FromPosition = HandLoadingPosition,
                                                        ToPosition = 0,
                                                        FatherPicture = this,
                                                        PictureStep = checked(PictureStep + 1),
                                                        PositionsList = newPositionsList,
                                                        FinalPositionsList = FinalPositionsList
                                                    };
                                                    newPositionsList[checked(HandLoadingPosition - 1)].ToolName = "";
                                                    PictureList.Add(picture);
                                                    OutSchemaFound = true;
                                                    break;
                                                }
                                                else
                                                {
                                                    if (mGlobals.VerificaDisponibilitaBoccola(HandLoadingPosition, cars.ToolName, ref PositionsList, ref OutErr))
                                                    {
                                                        var newPositionsUListtList = GetListCopy();
                                                        var picture = new OutfitPicture
                                                        {
                                                            ToolId = GetToolId(newPositionsUListtList[index].ToolName),
                                                            FromPosition = cars.PositionId,
                                                            ToPosition = 0,
                                                            FatherPicture = this,
                                                            PictureStep = checked(PictureStep + 1),
                                                            PositionsList = newPositionsUListtList,
                                                            FinalPositionsList = FinalPositionsList
                                                        };
                                                        newPositionsUListtList[index].ToolName = "";
                                                        PictureList.Add(picture);
                                                        OutSchemaFound = true;
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        OutErr = mGlobals.mMsg.GetMessage(313) + " " + OutErr;
                                                        return;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                OutErr = mGlobals.mMsg.GetMessage(315) + " " + OutErr;
                                                return;
                                            }
                                        }
                                    }

                                    break;
                                }

                            // Rule 6 fills an empty slot whose target holds a tool, writing that
                            // tool in with FromPosition 0. If the hand-loading slot is occupied,
                            // its tool is unloaded first. A slot that is itself the hand-loading
                            // position gets no move and no error here.
                            case 6:
                                {
                                    if (Operators.CompareString(cars.ToolName, "", false) == 0 & Operators.CompareString(cars.ToolName, finalPars.ToolName, false) != 0)
                                    {
                                        if (HandLoadingPosition > 0)
                                        {
                                            if (finalPars.PositionId != HandLoadingPosition)
                                            {
                                                if (Operators.CompareString(PositionsList[checked(HandLoadingPosition - 1)].ToolName, "", false) != 0)
                                                {
                                                    var newPositionsList = GetListCopy();
                                                    var picture = new OutfitPicture
                                                    {
                                                        ToolId = GetToolId(newPositionsList[checked(HandLoadingPosition - 1)].ToolName),
                                                        FromPosition = HandLoadingPosition,
                                                        ToPosition = 0,
                                                        FatherPicture = this,
                                                        PictureStep = checked(PictureStep + 1),
                                                        PositionsList = newPositionsList,
                                                        FinalPositionsList = FinalPositionsList
                                                    };
                                                    newPositionsList[checked(HandLoadingPosition - 1)].ToolName = "";
                                                    PictureList.Add(picture);
                                                    OutSchemaFound = true;
                                                    break;
                                                }
                                                else
                                                {
                                                    // The tool is checked against the hand-loading
                                                    // position, not against the slot being filled.
                                                    if (mGlobals.VerificaDisponibilitaBoccola(HandLoadingPosition, finalPars.ToolName, ref PositionsList, ref OutErr))
                                                    {
                                                        var newPositionsUListtList = GetListCopy();
                                                        newPositionsUListtList[index].ToolName = finalPars.ToolName;
                                                        var picture = new OutfitPicture
                                                        {
                                                            FromPosition = 0,
                                                            ToolId = GetToolId(finalPars.ToolName),
                                                            ToPosition = cars.PositionId,
                                                            FatherPicture = this,
                                                            PictureStep = checked(PictureStep + 1),
                                                            PositionsList = newPositionsUListtList,
                                                            FinalPositionsList = FinalPositionsList
                                                        };
                                                        PictureList.Add(picture);
                                                        OutSchemaFound = true;
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        OutErr = mGlobals.mMsg.GetMessage(313) + " " + OutErr;
                                                        return;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            OutErr = mGlobals.mMsg.GetMessage(315) + " " + OutErr;
                                            return;
                                        }
                                    }

                                    break;
                                }

                            // Rule 7 loads the target tool into the hand-loading slot itself when
                            // that slot is empty. It is reached only after rules 1 to 6 found
                            // nothing, so this slot is filled after the others.
                            case 7:
                                {
                                    if (Operators.CompareString(cars.ToolName, "", false) == 0 & Operators.CompareString(cars.ToolName, finalPars.ToolName, false) != 0)
                                    {
                                        if (HandLoadingPosition > 0)
                                        {
                                            if (finalPars.PositionId == HandLoadingPosition)
                                            {
                                                if (mGlobals.VerificaDisponibilitaBoccola(HandLoadingPosition, finalPars.ToolName, ref PositionsList, ref OutErr))
                                                {
                                                    var newPositionsUListtList = GetListCopy();
                                                    newPositionsUListtList[index].ToolName = finalPars.ToolName;
                                                    var picture = new OutfitPicture
                                                    {
                                                        FromPosition = 0,
                                                        ToolId = GetToolId(finalPars.ToolName),
                                                        ToPosition = cars.PositionId,
                                                        FatherPicture = this,
                                                        PictureStep = checked(PictureStep + 1),
                                                        PositionsList = newPositionsUListtList,
                                                        FinalPositionsList = FinalPositionsList
                                                    };
                                                    PictureList.Add(picture);
                                                    OutSchemaFound = true;
                                                    break;
                                                }
                                                else
                                                {
                                                    OutErr = mGlobals.mMsg.GetMessage(313) + " " + OutErr;
                                                    return;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            OutErr = mGlobals.mMsg.GetMessage(315) + " " + OutErr;
                                            return;
                                        }
                                    }

                                    break;
                                }

                            // Rule 8 covers the case rules 2 and 4 exclude: a tool whose target is
                            // the hand-loading position moves there directly when that slot is
                            // empty and accepts it. With HandLoadingPosition 0 the test is always
                            // false, because a finalPositionId of 0 is already ruled out.
                            case 8:
                                {
                                    if (Operators.CompareString(cars.ToolName, "", false) != 0)
                                    {
                                        int finalPositionId = FindToolPosition(cars.ToolName, ref FinalPositionsList);
                                        if (!(Operators.CompareString(cars.ToolName, finalPars.ToolName, false) == 0 | finalPositionId == 0 | finalPositionId == 493) & finalPositionId == HandLoadingPosition && Operators.CompareString(PositionsList[checked(finalPositionId - 1)].ToolName, "", false) == 0 && mGlobals.VerificaDisponibilitaBoccola(finalPositionId, cars.ToolName, ref PositionsList, ref OutErr))
                                        {
                                            var newPositionsList = GetListCopy();
                                            newPositionsList[checked(cars.PositionId - 1)].ToolName = "";
                                            newPositionsList[checked(finalPositionId - 1)].ToolName = cars.ToolName;
                                            var picture = new OutfitPicture
                                            {
                                                ToolId = GetToolId(cars.ToolName),
                                                FromPosition = cars.PositionId,
                                                ToPosition = finalPositionId,
                                                FatherPicture = this,
                                                PictureStep = checked(PictureStep + 1),
                                                PositionsList = newPositionsList,
                                                FinalPositionsList = FinalPositionsList
                                            };
                                            PictureList.Add(picture);
                                            OutSchemaFound = true;
                                            break;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }

                                    break;
                                }
                        }
                        if (OutSchemaFound)
                        {
                            break;
                        }
                    }
                }
                if (OutSchemaFound)
                {
                    break;
                }
                step = checked(step + 1);
            }
            while (step <= 8);
            // The walk collects PictureStep pictures and stops before the root; the reverse then
            // puts the first move first. For PictureStep 3 it adds this picture, its father and
            // its grandfather, then reverses them to steps 1, 2 and 3. A root that already matches
            // gets an empty list.
            if (allPositionsFinal)
            {
                var exe = this;
                mGlobals.ChangingSequence = new List<OutfitPicture>();
                int stepNumber;
                for (stepNumber = PictureStep; stepNumber >= 1; stepNumber = checked(stepNumber + -1))
                {
                    mGlobals.ChangingSequence.Add(exe);
                    exe = exe.FatherPicture;
                }

                mGlobals.ChangingSequence.Reverse();
            }
            else
            {
                // PictureList holds at most one child here. If no rule matched, nothing runs and
                // ChangingSequence is left as it was.
                foreach (OutfitPicture _param1 in PictureList)
                {
                    var picture = _param1;
                    // Recursion depth equals the number of moves. A child's error is prefixed into
                    // the same OutErr and returns up through each level without touching
                    // ChangingSequence.
                    picture.ComputeOutfit(ref OutErr);
                }

                // After this, calling ComputeOutfit again on this picture would reach
                // PictureList.Add with a null list.
                PictureList = null;
            }
        }

        /// <summary>
        /// Finds the name in mGlobals.WoodDbToolHash, then reads the value member of its toolID
        /// entry through Visual Basic late binding. Member names are therefore resolved at run time
        /// and fail there if absent. The result is converted with Conversions.ToInteger.
        /// </summary>
        private static int GetToolId(string ToolName)
        {
            object toolEntry = NewLateBinding.LateIndexGet(mGlobals.WoodDbToolHash[ToolName], new object[] { "toolID" }, null);
            return Conversions.ToInteger(NewLateBinding.LateGet(toolEntry, null, "value", new object[0], null, null, null));
        }

        /// <summary>
        /// Returns the PositionId of the first entry with that name, or 0 when none matches, so a
        /// name present twice resolves to its first position. CompareString treats null and an
        /// empty string as equal.
        /// </summary>
        private int FindToolPosition(string Name, ref List<OutfitPosition> PList)
        {
            foreach (OutfitPosition _param1 in PList)
            {
                var pars = _param1;
                if (Operators.CompareString(pars.ToolName, Name, false) == 0)
                {
                    return pars.PositionId;
                }
            }

            return 0;
        }

        /// <summary>
        /// Reports whether any picture from this one up the FatherPicture chain, root excluded,
        /// holds ToolName at Position. The root returns false without comparing, and ancestors are
        /// asked first. For a chain root, A, B, a call on B compares A and then B.
        /// </summary>
        internal bool CheckSchemaOk(string ToolName, int Position)
        {
            bool flag1 = FatherPicture == null;
            bool result;

            if (flag1)
            {
                result = false;
            }
            else
            {
                if (FatherPicture.CheckSchemaOk(ToolName, Position))
                {
                    result = true;
                }
                else
                {
                    result = ComparePictures(ToolName, Position);
                }
            }

            return result;
        }

        /// <summary>
        /// Position is 1-based and must fall within PositionsList. Names are compared as binary
        /// strings, so case matters.
        /// </summary>
        private bool ComparePictures(string ToolName, int Position)
        {
            OutfitPosition pars = PositionsList[checked(Position - 1)];
            return Operators.CompareString(pars.ToolName, ToolName, false) == 0;
        }

        /// <summary>
        /// Each child edits ToolName on the items of this list. GetCopy must therefore return
        /// separate objects, or this picture's PositionsList would change along with the child's.
        /// </summary>
        private List<OutfitPosition> GetListCopy()
        {
            var newPositionsList = new List<OutfitPosition>();
            foreach (OutfitPosition _param1 in PositionsList)
            {
                var cars = _param1;
                newPositionsList.Add(cars.GetCopy());
            }

            return newPositionsList;
        }
    }
}

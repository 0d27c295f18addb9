/*
 * Builds one XML model file per configured rail and registers each one in the caller's workbed
 * text. For each rail it picks a template resource string based on MachineType, PianiFX,
 * SpecialLifter and the rail's height, then fills the template's bracketed placeholders by plain
 * string replacement. The placeholders cover lifters, carriages, reference stops, Y offsets, the
 * positioning block and the home coordinate. Settings come from shared instance state: gRailsPar,
 * gWoodTech, MachineType, the flags, ZeroY, ZeroYH20 and CarriagesNumber. The sRailUsed field is
 * set on every pass, so after the loop it holds the value chosen for the last rail. Finished text
 * goes to disk as rail_N.xml, while myMainBase collects one include per rail through a [rails]
 * marker that is carried forward and removed at the end.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;

namespace Bratelix.Services.v2
{
    public partial class SimulatorManager
    {
        /// <summary>
        /// Runs once over all rails and edits myMainBase in place through ref. moveXPlus and
        /// moveYPlus are handed, negated, to AttachGroup, so the default of 0 leaves the rail's
        /// attach position unchanged apart from the ZeroY terms.
        /// </summary>
        private void AddRails(ref string myMainBase, double moveXPlus = 0, double moveYPlus = 0)
        {
            // Full path of the rail file being written on the current pass.
            string sBaseName = "";
            // Overall dimensions of the rail on the negative and positive X side. Each is compared
            // with a threshold to decide whether the left or right lifter snippet goes into the
            // template.
            double dLX;
            double dRX;
            // Working copy of the template for the current rail. Each Strings.Replace returns a
            // new string, so every step must be assigned back here.
            string sContent_bak;
            // Amount added to the non-"r" Y offset placeholders. It is ZeroYH20 unless the machine
            // type clears it.
            double dOffSet;
            // Scratch text for one carriage snippet while the carriage list is built.
            string sOffSet;
            System.IO.StreamWriter outFile;
            // Rails are numbered from 1, and RailsParameters is read at i - 1. The count is SA
            // plus TR; for example, 2 + 3 gives passes i = 1..5. If both are zero the loop body
            // never runs, and only the final [rails] removal happens. The checked sum throws
            // OverflowException instead of wrapping.
            for (int i = 1; i <= checked(gRailsPar.GlobalBenchParameters.RailsNumber_SA + gRailsPar.GlobalBenchParameters.RailsNumber_TR); i++)
            {
                // Both sides are read before the template choice because the lifter branches below
                // test them.
                dLX = gRailsPar.RailsParameters[checked(i - 1)].OverallDimensionXneg;
                dRX = gRailsPar.RailsParameters[checked(i - 1)].OverallDimensionXpos;

                // Template choice is tested in this order: 200, 350/300, 500, then height or
                // 30/50, then the 1600 rail. Because of this order, types 200, 300, 350 and 500
                // never reach the 1600 template, whatever the rail height.
                if (MachineType == 200)
                {
                    // sRailUsed is a field and is overwritten on every pass; only this string is
                    // set, and the template comes from the resource on the next line.
                    sRailUsed = "H200_Smaltz_XXX.csx";
                    sContent_bak = Bratelix.Services.v2.My.Resources.Resources.rail_H200;
                    {
                        // For these types both lifter markers are always emptied, whatever dLX and
                        // dRX are.
                        sContent_bak = Strings.Replace(sContent_bak, "[leftlifter]", "");
                        sContent_bak = Strings.Replace(sContent_bak, "[rightlifter]", "");
                    }
                }
                else if (MachineType == 350 | MachineType == 300)
                {
                    sRailUsed = "H350_Smaltz_XXX.csx";
                    // Types 350 and 300 share one template and file name; they differ later only
                    // in dOffSet.
                    sContent_bak = Bratelix.Services.v2.My.Resources.Resources.rail_H350;
                    {
                        sContent_bak = Strings.Replace(sContent_bak, "[leftlifter]", "");
                        sContent_bak = Strings.Replace(sContent_bak, "[rightlifter]", "");
                    }
                }
                else if (MachineType == 500)
                {
                    // With PianiFX the FX template is used unmodified. Without it, type 500 reuses
                    // the H30 template with its own selector coordinates.
                    if (PianiFX)
                    {
                        sContent_bak = Bratelix.Services.v2.My.Resources.Resources.rail_H500_Fx;
                        sRailUsed = "h500_fx_XXX.csx";
                    }
                    else
                    {
                        sContent_bak = Bratelix.Services.v2.My.Resources.Resources.rail_H30_Smaltz;
                        sRailUsed = "H30_Smaltz_XXX.csx";

                        // These selector coordinates (120, 860, -1150) differ from the 40, 24, 0
                        // that types 30/50 put into the same H30 template.
                        sContent_bak = Strings.Replace(sContent_bak, "[SelectorsX]", "120");
                        sContent_bak = Strings.Replace(sContent_bak, "[SelectorsY]", "860");
                        sContent_bak = Strings.Replace(sContent_bak, "[SelectorsZ]", "-1150");
                    }
                    {
                        sContent_bak = Strings.Replace(sContent_bak, "[leftlifter]", "");
                        sContent_bak = Strings.Replace(sContent_bak, "[rightlifter]", "");
                    }
                }
                else if (gRailsPar.RailsParameters[checked(i - 1)].Height <= 1300 | (MachineType == 30 | MachineType == 50))
                {
                    // Standard rail
                    if (MachineType != 22)
                    {
                        // Types 30/50 follow the same PianiFX split as type 500, but with smaller
                        // selector coordinates.
                        if (MachineType == 30 | MachineType == 50)
                        {
                            if (PianiFX)
                            {
                                sContent_bak = Bratelix.Services.v2.My.Resources.Resources.rail_H30_Fx;
                                sRailUsed = "h30_fx_XXX.csx";
                            }
                            else
                            {
                                sContent_bak = Bratelix.Services.v2.My.Resources.Resources.rail_H30_Smaltz;
                                sRailUsed = "H30_Smaltz_XXX.csx";

                                // Selector coordinates for the non-FX H30 template on types 30/50.
                                sContent_bak = Strings.Replace(sContent_bak, "[SelectorsX]", "40");
                                sContent_bak = Strings.Replace(sContent_bak, "[SelectorsY]", "24");
                                sContent_bak = Strings.Replace(sContent_bak, "[SelectorsZ]", "0");
                            }
                        }
                        else
                        {
                            // h85 rail
                            sContent_bak = Bratelix.Services.v2.My.Resources.Resources.rail_1300_h85;
                            // Any remaining type other than 22 gets the h85 template in this
                            // branch.
                            sRailUsed = "rail_1300_h85_XXX.csx";
                        }
                    }
                    else
                    {
                        // h100 rail
                        sContent_bak = Bratelix.Services.v2.My.Resources.Resources.rail_1300_h100;
                        // Type 22 is the only type that gets the h100 template here.
                        sRailUsed = "rail_1300_h100_XXX.csx";
                    }

                    // Lifter threshold on the X dimension: 40 normally, 60 with SpecialLifter. For
                    // example, dRX = 50 adds the right lifter without SpecialLifter but leaves it
                    // out with SpecialLifter.
                    double dSepN = 40;
                    if (SpecialLifter)
                    {
                        dSepN = 60;
                    }
                    // Add right lifter
                    if (dRX >= dSepN)
                    {
                        // The lifter snippet is chosen by type so that it matches the template
                        // picked above. Type 22 uses the 100 variant, types 30/50 use the H30
                        // variants, and the default covers the h85 template.
                        switch (MachineType)
                        {
                            case 22:
                                {
                                    sContent_bak = Strings.Replace(sContent_bak, "[rightlifter]", Bratelix.Services.v2.My.Resources.Resources.sRightLifter_1300_100);
                                    break;
                                }

                            case 30:
                            case 50:
                                {
                                    // For 30/50, SpecialLifter selects a 2Pos snippet and plain
                                    // selects a 1Pos snippet, each in an FX or non-FX form. That
                                    // gives four right-lifter variants.
                                    if (SpecialLifter)
                                    {
                                        if (PianiFX)
                                        {
                                            sContent_bak = Strings.Replace(sContent_bak, "[rightlifter]", Bratelix.Services.v2.My.Resources.Resources.sRightLifter_H30_Fx_2Pos);
                                        }
                                        else
                                        {
                                            sContent_bak = Strings.Replace(sContent_bak, "[rightlifter]", Bratelix.Services.v2.My.Resources.Resources.sRightLifter_H30_2Pos);
                                        }
                                    }
                                    else if (PianiFX)
                                    {
                                        sContent_bak = Strings.Replace(sContent_bak, "[rightlifter]", Bratelix.Services.v2.My.Resources.Resources.sRightLifter_H30_Fx_1Pos);
                                    }
                                    else
                                    {
                                        sContent_bak = Strings.Replace(sContent_bak, "[rightlifter]", Bratelix.Services.v2.My.Resources.Resources.sRightLifter_H30_1Pos);
                                    }

                                    break;
                                }

                            // The default branch serves the h85 template, which is every type
                            // reaching this section other than 22, 30 and 50.
                            default:
                                {
                                    sContent_bak = Strings.Replace(sContent_bak, "[rightlifter]", Bratelix.Services.v2.My.Resources.Resources.sRightLifter_1300_85);
                                    break;
                                }
                        }
                    }
                    else
                    {
                        // no right lifter
                        sContent_bak = Strings.Replace(sContent_bak, "[rightlifter]", "");
                    }

                    // Add left lifter
                    if (dLX >= dSepN)
                    {
                        // Left-lifter choice mirrors the right side exactly but tests dLX. Each
                        // side is decided on its own, so a rail can end up with one lifter, both
                        // or none.
                        switch (MachineType)
                        {
                            case 22:
                                {
                                    sContent_bak = Strings.Replace(sContent_bak, "[leftlifter]", Bratelix.Services.v2.My.Resources.Resources.sLeftLifter_1300_100);
                                    break;
                                }

                            case 30:
                            case 50:
                                {
                                    // Same four-way SpecialLifter/PianiFX split as the right
                                    // lifter, using the left snippets.
                                    if (SpecialLifter)
                                    {
                                        if (PianiFX)
                                        {
                                            sContent_bak = Strings.Replace(sContent_bak, "[leftlifter]", Bratelix.Services.v2.My.Resources.Resources.sLeftLifter_H30_Fx_2Pos);
                                        }
                                        else
                                        {
                                            sContent_bak = Strings.Replace(sContent_bak, "[leftlifter]", Bratelix.Services.v2.My.Resources.Resources.sLeftLifter_H30_2Pos);
                                        }
                                    }
                                    else if (PianiFX)
                                    {
                                        sContent_bak = Strings.Replace(sContent_bak, "[leftlifter]", Bratelix.Services.v2.My.Resources.Resources.sLeftLifter_H30_Fx_1Pos);
                                    }
                                    else
                                    {
                                        sContent_bak = Strings.Replace(sContent_bak, "[leftlifter]", Bratelix.Services.v2.My.Resources.Resources.sLeftLifter_H30_1Pos);
                                    }

                                    break;
                                }

                            // The h85 template gets the 1300_85 left lifter.
                            default:
                                {
                                    sContent_bak = Strings.Replace(sContent_bak, "[leftlifter]", Bratelix.Services.v2.My.Resources.Resources.sLeftLifter_1300_85);
                                    break;
                                }
                        }
                    }
                    else
                    {
                        // no left lifter
                        sContent_bak = Strings.Replace(sContent_bak, "[leftlifter]", "");
                    }
                }
                else
                {
                    // 1600 rail
                    sContent_bak = Bratelix.Services.v2.My.Resources.Resources.rail_1600;
                    // The 1600 rail uses a fixed threshold of 40 on both sides; SpecialLifter has
                    // no effect in this branch.
                    sRailUsed = "rail_1600_h100_XXX.csx";

                    // Add right lifter
                    if (dRX >= 40)
                    {
                        // Right lifter for the 1600 rail when dRX is at least 40; otherwise the
                        // marker is emptied.
                        sContent_bak = Strings.Replace(sContent_bak, "[rightlifter]", Bratelix.Services.v2.My.Resources.Resources.sRightLifter_1600);
                    }
                    else
                    {
                        // no right lifter
                        sContent_bak = Strings.Replace(sContent_bak, "[rightlifter]", "");
                    }

                    // Add left lifter
                    if (dLX >= 40)
                    {
                        // Left lifter for the 1600 rail, with the same 40 threshold applied to
                        // dLX.
                        sContent_bak = Strings.Replace(sContent_bak, "[leftlifter]", Bratelix.Services.v2.My.Resources.Resources.sLeftLifter_1600);
                    }
                    else
                    {
                        // no left lifter
                        sContent_bak = Strings.Replace(sContent_bak, "[leftlifter]", "");
                    }
                }

                // Check if there are offset between correct position and model
                dOffSet = ZeroYH20;
                // dOffSet starts as ZeroYH20 and is cleared only for 200 and 350. Type 300 shares
                // the 350 template but keeps ZeroYH20.
                if ((MachineType == 200) | (MachineType == 350))
                    dOffSet = 0;
                // Both calls pass a Y value of ZeroY - ZeroYH20 - moveYPlus and an X value of
                // -moveXPlus. They differ only in the third argument, which is -5.0 for types 50
                // and 500 and 0.0 otherwise. For example, ZeroY = 100, ZeroYH20 = 20 and moveYPlus
                // = 5 give 75.
                if ((MachineType == 50) | (MachineType == 500))
                {
                    AttachGroup(true, ZeroY - ZeroYH20 - moveYPlus, -5.0, -moveXPlus, ref sContent_bak, "f_attach_rail", "", "", "", "");
                }
                else
                {
                    AttachGroup(true, ZeroY - ZeroYH20 - moveYPlus, 0.0, -moveXPlus, ref sContent_bak, "f_attach_rail", "", "", "", "");
                }
                // Carriages are only generated for PianiFX templates. Without PianiFX, any
                // [carriages] marker in the template is left untouched by this method.
                if (PianiFX)
                {
                    // Each pass replaces [carriages] with one snippet followed by a fresh
                    // [carriages]. The snippets therefore stack in order 1..CarriagesNumber ahead
                    // of the marker. If CarriagesNumber is 0 or less, no snippet is added.
                    for (int k = 1; k <= CarriagesNumber; k++)
                    {
                        sOffSet = Bratelix.Services.v2.My.Resources.Resources.sCarriage;
                        sOffSet = Strings.Replace(sOffSet, "[n]", k.ToString().Trim());
                        // Carriage home is spaced 135 apart: k = 1 gives 0, k = 2 gives 135, k = 3
                        // gives 270. It is filled before insertion so the later rail-level [home]
                        // replacement cannot touch it.
                        sOffSet = Strings.Replace(sOffSet, "[home]", checked((k - 1) * 135).ToString().Trim());
                        sContent_bak = Strings.Replace(sContent_bak, "[carriages]", sOffSet + "\r\n[carriages]");
                    }

                    // Removes the trailing marker left behind by the last carriage insertion.
                    sContent_bak = Strings.Replace(sContent_bak, "[carriages]", "");
                }
                if (MachineType == 200)
                {
                    // Fields[0].YField == 1 selects front reference only, with both offset pairs
                    // taken from Fields[0]. Otherwise the back reference is used, and the second
                    // pair comes from Fields[1].
                    if (gWoodTech.ParMachine[0].Fields[0].YField == 1)
                    {
                        sContent_bak = Strings.Replace(sContent_bak, "[frontref]", Bratelix.Services.v2.My.Resources.Resources.sFrontRef_H200);
                        sContent_bak = Strings.Replace(sContent_bak, "[backref]", "");
                        // Each "r" placeholder gets the negated OffSetY, while the plain
                        // placeholder gets the negated value plus dOffSet. For example, OffSetY =
                        // 30 with dOffSet = 12 gives -30 and -18. Output uses the invariant
                        // format, so the decimal separator is always a dot.
                        sContent_bak = Strings.Replace(sContent_bak, "[offsetynbr]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY.ToString().Trim())), System.Globalization.NumberFormatInfo.InvariantInfo));
                        sContent_bak = Strings.Replace(sContent_bak, "[offsetyn]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY.ToString().Trim()) + dOffSet), System.Globalization.NumberFormatInfo.InvariantInfo));
                        sContent_bak = Strings.Replace(sContent_bak, "[offsetyn1r]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY.ToString().Trim())), System.Globalization.NumberFormatInfo.InvariantInfo));
                        sContent_bak = Strings.Replace(sContent_bak, "[offsetyn1]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY.ToString().Trim()) + dOffSet), System.Globalization.NumberFormatInfo.InvariantInfo));
                    }
                    else
                    {
                        sContent_bak = Strings.Replace(sContent_bak, "[backref]", Bratelix.Services.v2.My.Resources.Resources.sBackRef_H200);
                        // A non-zero Fields[1] offset also adds the front reference, so both
                        // references appear. A zero offset empties [frontref]. The offset values
                        // written are the same in both branches.
                        if (gWoodTech.ParMachine[0].Fields[1].NField.OffSetY != 0d)
                        {
                            sContent_bak = Strings.Replace(sContent_bak, "[offsetynbr]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY.ToString().Trim())), System.Globalization.NumberFormatInfo.InvariantInfo));
                            sContent_bak = Strings.Replace(sContent_bak, "[offsetyn]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY.ToString().Trim()) + dOffSet), System.Globalization.NumberFormatInfo.InvariantInfo));
                            sContent_bak = Strings.Replace(sContent_bak, "[offsetyn1r]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[1].NField.OffSetY.ToString().Trim())), System.Globalization.NumberFormatInfo.InvariantInfo));
                            sContent_bak = Strings.Replace(sContent_bak, "[offsetyn1]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[1].NField.OffSetY.ToString().Trim()) + dOffSet), System.Globalization.NumberFormatInfo.InvariantInfo));
                            sContent_bak = Strings.Replace(sContent_bak, "[frontref]", Bratelix.Services.v2.My.Resources.Resources.sFrontRef_H200);
                        }
                        else
                        {
                            // Same offsets as the non-zero branch; only the [frontref] handling
                            // below differs.
                            sContent_bak = Strings.Replace(sContent_bak, "[offsetynbr]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY.ToString().Trim())), System.Globalization.NumberFormatInfo.InvariantInfo));
                            sContent_bak = Strings.Replace(sContent_bak, "[offsetyn]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY.ToString().Trim()) + dOffSet), System.Globalization.NumberFormatInfo.InvariantInfo));
                            sContent_bak = Strings.Replace(sContent_bak, "[offsetyn1r]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[1].NField.OffSetY.ToString().Trim())), System.Globalization.NumberFormatInfo.InvariantInfo));
                            sContent_bak = Strings.Replace(sContent_bak, "[offsetyn1]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[1].NField.OffSetY.ToString().Trim()) + dOffSet), System.Globalization.NumberFormatInfo.InvariantInfo));
                            sContent_bak = Strings.Replace(sContent_bak, "[frontref]", "");
                        }
                    }
                }
                else if (MachineType == 350 | MachineType == 300)
                {
                    // Types 350/300 follow the same front/back logic as 200, but add 148.5 to each
                    // OffSetY before negating. For example, OffSetY = 30 on type 350 (dOffSet 0)
                    // gives -178.5 for all four front-only placeholders.
                    if (gWoodTech.ParMachine[0].Fields[0].YField == 1)
                    {
                        sContent_bak = Strings.Replace(sContent_bak, "[frontref]", Bratelix.Services.v2.My.Resources.Resources.sFrontRef_H200);
                        sContent_bak = Strings.Replace(sContent_bak, "[backref]", "");
                        // OffSetY + 148.5 is turned into text and parsed back before negation; the
                        // written value is formatted with the invariant culture.
                        sContent_bak = Strings.Replace(sContent_bak, "[offsetynbr]", Conversions.ToString(checked(-Conversions.ToDouble(Conversions.ToString(checked(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY + 148.5)).Trim())), System.Globalization.NumberFormatInfo.InvariantInfo));
                        sContent_bak = Strings.Replace(sContent_bak, "[offsetyn]", Conversions.ToString(checked(-Conversions.ToDouble(Conversions.ToString(checked(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY + 148.5)).Trim()) + dOffSet), System.Globalization.NumberFormatInfo.InvariantInfo));
                        sContent_bak = Strings.Replace(sContent_bak, "[offsetyn1r]", Conversions.ToString(checked(-Conversions.ToDouble(Conversions.ToString(checked(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY + 148.5)).Trim())), System.Globalization.NumberFormatInfo.InvariantInfo));
                        sContent_bak = Strings.Replace(sContent_bak, "[offsetyn1]", Conversions.ToString(checked(-Conversions.ToDouble(Conversions.ToString(checked(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY + 148.5)).Trim()) + dOffSet), System.Globalization.NumberFormatInfo.InvariantInfo));
                    }
                    else
                    {
                        // Back reference case for 350/300: the second offset pair uses Fields[1]
                        // shifted by 148.5.
                        sContent_bak = Strings.Replace(sContent_bak, "[backref]", Bratelix.Services.v2.My.Resources.Resources.sBackRef_H200);
                        if (gWoodTech.ParMachine[0].Fields[1].NField.OffSetY != 0d)
                        {
                            sContent_bak = Strings.Replace(sContent_bak, "[offsetynbr]", Conversions.ToString(checked(-Conversions.ToDouble(Conversions.ToString(checked(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY + 148.5)).Trim())), System.Globalization.NumberFormatInfo.InvariantInfo));
                            sContent_bak = Strings.Replace(sContent_bak, "[offsetyn]", Conversions.ToString(checked(-Conversions.ToDouble(Conversions.ToString(checked(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY + 148.5)).Trim()) + dOffSet), System.Globalization.NumberFormatInfo.InvariantInfo));
                            sContent_bak = Strings.Replace(sContent_bak, "[offsetyn1r]", Conversions.ToString(checked(-Conversions.ToDouble(Conversions.ToString(checked(gWoodTech.ParMachine[0].Fields[1].NField.OffSetY + 148.5)).Trim())), System.Globalization.NumberFormatInfo.InvariantInfo));
                            sContent_bak = Strings.Replace(sContent_bak, "[offsetyn1]", Conversions.ToString(checked(-Conversions.ToDouble(Conversions.ToString(checked(gWoodTech.ParMachine[0].Fields[1].NField.OffSetY + 148.5)).Trim()) + dOffSet), System.Globalization.NumberFormatInfo.InvariantInfo));
                            // Front reference text is shared with type 200 here, and is added only
                            // when the Fields[1] offset is non-zero.
                            sContent_bak = Strings.Replace(sContent_bak, "[frontref]", Bratelix.Services.v2.My.Resources.Resources.sFrontRef_H200);
                        }
                        else
                        {
                            sContent_bak = Strings.Replace(sContent_bak, "[offsetynbr]", Conversions.ToString(checked(-Conversions.ToDouble(Conversions.ToString(checked(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY + 148.5)).Trim())), System.Globalization.NumberFormatInfo.InvariantInfo));
                            sContent_bak = Strings.Replace(sContent_bak, "[offsetyn]", Conversions.ToString(checked(-Conversions.ToDouble(Conversions.ToString(checked(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY + 148.5)).Trim()) + dOffSet), System.Globalization.NumberFormatInfo.InvariantInfo));
                            sContent_bak = Strings.Replace(sContent_bak, "[offsetyn1r]", Conversions.ToString(checked(-Conversions.ToDouble(Conversions.ToString(checked(gWoodTech.ParMachine[0].Fields[1].NField.OffSetY + 148.5)).Trim())), System.Globalization.NumberFormatInfo.InvariantInfo));
                            sContent_bak = Strings.Replace(sContent_bak, "[offsetyn1]", Conversions.ToString(checked(-Conversions.ToDouble(Conversions.ToString(checked(gWoodTech.ParMachine[0].Fields[1].NField.OffSetY + 148.5)).Trim()) + dOffSet), System.Globalization.NumberFormatInfo.InvariantInfo));
                            // A zero Fields[1] offset leaves no front reference for 350/300.
                            sContent_bak = Strings.Replace(sContent_bak, "[frontref]", "");
                        }
                    }
                }
                else if (gWoodTech.ParMachine[0].Fields[0].YField == 1)
                {
                    // Every other type uses the generic reference snippets and the raw OffSetY,
                    // without the 148.5 shift.
                    sContent_bak = Strings.Replace(sContent_bak, "[frontref]", Bratelix.Services.v2.My.Resources.Resources.sFrontRef);
                    sContent_bak = Strings.Replace(sContent_bak, "[backref]", "");
                    sContent_bak = Strings.Replace(sContent_bak, "[offsetynbr]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY.ToString().Trim())), System.Globalization.NumberFormatInfo.InvariantInfo));
                    sContent_bak = Strings.Replace(sContent_bak, "[offsetyn]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY.ToString().Trim()) + dOffSet), System.Globalization.NumberFormatInfo.InvariantInfo));
                    sContent_bak = Strings.Replace(sContent_bak, "[offsetyn1r]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY.ToString().Trim())), System.Globalization.NumberFormatInfo.InvariantInfo));
                    sContent_bak = Strings.Replace(sContent_bak, "[offsetyn1]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY.ToString().Trim()) + dOffSet), System.Globalization.NumberFormatInfo.InvariantInfo));
                }
                else
                {
                    // Generic back reference; the second offset pair comes from Fields[1].
                    sContent_bak = Strings.Replace(sContent_bak, "[backref]", Bratelix.Services.v2.My.Resources.Resources.sBackRef);
                    if (gWoodTech.ParMachine[0].Fields[1].NField.OffSetY != 0d)
                    {
                        sContent_bak = Strings.Replace(sContent_bak, "[offsetynbr]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY.ToString().Trim())), System.Globalization.NumberFormatInfo.InvariantInfo));
                        sContent_bak = Strings.Replace(sContent_bak, "[offsetyn]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY.ToString().Trim()) + dOffSet), System.Globalization.NumberFormatInfo.InvariantInfo));
                        sContent_bak = Strings.Replace(sContent_bak, "[offsetyn1r]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[1].NField.OffSetY.ToString().Trim())), System.Globalization.NumberFormatInfo.InvariantInfo));
                        sContent_bak = Strings.Replace(sContent_bak, "[offsetyn1]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[1].NField.OffSetY.ToString().Trim()) + dOffSet), System.Globalization.NumberFormatInfo.InvariantInfo));
                        // For generic types a non-zero second offset fills [frontref] with the mid
                        // reference snippet rather than the front one.
                        sContent_bak = Strings.Replace(sContent_bak, "[frontref]", Bratelix.Services.v2.My.Resources.Resources.sMidRef);
                    }
                    else
                    {
                        sContent_bak = Strings.Replace(sContent_bak, "[offsetynbr]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY.ToString().Trim())), System.Globalization.NumberFormatInfo.InvariantInfo));
                        sContent_bak = Strings.Replace(sContent_bak, "[offsetyn]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[0].NField.OffSetY.ToString().Trim()) + dOffSet), System.Globalization.NumberFormatInfo.InvariantInfo));
                        sContent_bak = Strings.Replace(sContent_bak, "[offsetyn1r]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[1].NField.OffSetY.ToString().Trim())), System.Globalization.NumberFormatInfo.InvariantInfo));
                        sContent_bak = Strings.Replace(sContent_bak, "[offsetyn1]", Conversions.ToString(checked(-Conversions.ToDouble(gWoodTech.ParMachine[0].Fields[1].NField.OffSetY.ToString().Trim()) + dOffSet), System.Globalization.NumberFormatInfo.InvariantInfo));
                        // A zero Fields[1] offset leaves [frontref] empty for generic types.
                        sContent_bak = Strings.Replace(sContent_bak, "[frontref]", "");
                    }
                }
                // Types 200/350/300 always get the H200 selector block. The other types depend on
                // SelettoriSuPiani, PianiFX and, for the rest, the display setting.
                if (MachineType == 200 | MachineType == 350 | MachineType == 300)
                {
                    sContent_bak = Strings.Replace(sContent_bak, "[positioning]", Bratelix.Services.v2.My.Resources.Resources.sSelectorsPos_H200);
                }
                else
                {
                    // Without SelettoriSuPiani, types 30/50/500 get the "NoCl" selector block
                    // (H500 variant for 500), or nothing under PianiFX. Other types get the
                    // digital or manual block.
                    if (!SelettoriSuPiani)
                    {
                        if (MachineType == 30 | MachineType == 50 | MachineType == 500)
                        {
                            if (!PianiFX)
                            {
                                if (MachineType == 500)
                                {
                                    sContent_bak = Strings.Replace(sContent_bak, "[positioning]", Bratelix.Services.v2.My.Resources.Resources.sSelectorsPosNoClH500);
                                }
                                else
                                {
                                    sContent_bak = Strings.Replace(sContent_bak, "[positioning]", Bratelix.Services.v2.My.Resources.Resources.sSelectorsPosNoCl);
                                }
                            }
                            else
                            {
                                sContent_bak = Strings.Replace(sContent_bak, "[positioning]", "");
                            }
                        }
                        else if (gRailsPar.GlobalBenchParameters.EnableDisplay)
                        {
                            sContent_bak = Strings.Replace(sContent_bak, "[positioning]", Bratelix.Services.v2.My.Resources.Resources.sDigitalPos);
                        }
                        else
                        {
                            sContent_bak = Strings.Replace(sContent_bak, "[positioning]", Bratelix.Services.v2.My.Resources.Resources.sManualPos);
                        }
                    }
                    else if (!PianiFX)
                    {
                        // With SelettoriSuPiani and no PianiFX, type 500 reuses the H200 selector
                        // block and every other type gets the generic one.
                        if (MachineType == 500)
                        {
                            sContent_bak = Strings.Replace(sContent_bak, "[positioning]", Bratelix.Services.v2.My.Resources.Resources.sSelectorsPos_H200);
                        }
                        else
                        {
                            sContent_bak = Strings.Replace(sContent_bak, "[positioning]", Bratelix.Services.v2.My.Resources.Resources.sSelectorsPos);
                        }
                    }
                    else
                    {
                        // PianiFX combined with SelettoriSuPiani leaves the positioning block
                        // empty.
                        sContent_bak = Strings.Replace(sContent_bak, "[positioning]", "");
                    }
                }

                // Rail home is 70 + (i - 1) * 300: rail 1 is at 70, rail 2 at 370, rail 3 at 670.
                // Carriage snippets already had their [home] filled, so only markers from the
                // template itself change here.
                sContent_bak = Strings.Replace(sContent_bak, "[home]", checked(70 + (i - 1) * 300).ToString().Trim());

                // Write the rail file
                sBaseName = Main.gSysFolder + "\\SimulModel\\workbed\\rails_table\\rails\\rail_" + i.ToString().Trim() + ".xml";
                // The file is written only if its folder already exists, and the folder is not
                // created here. Either way the include below is still added to myMainBase. An
                // existing rail_N.xml is overwritten.
                if (Microsoft.VisualBasic.FileIO.FileSystem.DirectoryExists(System.IO.Path.GetDirectoryName(sBaseName)))
                {
                    // Opens the file for overwrite, writes the whole filled template, then closes
                    // it so the content is flushed before the next rail.
                    outFile = new System.IO.StreamWriter(sBaseName);
                    outFile.Write(sContent_bak);
                    outFile.Close();
                }

                // Add the include to the workbed
                myMainBase = Strings.Replace(myMainBase, "[rails]", Strings.Replace(Bratelix.Services.v2.My.Resources.Resources.sRailInclude, "???", i.ToString().Trim()) + "[rails]\r\n");
                // The include above numbers itself by replacing ??? with i, and it re-appends
                // [rails] so the next rail's include lands after it. Every [rail_id] present at
                // this point becomes this rail's file name. One that was replaced on an earlier
                // pass is no longer there to change.
                myMainBase = Strings.Replace(myMainBase, "[rail_id]", "rail_" + i.ToString().Trim() + ".xml");
            }

            // Drops the [rails] marker left after the last include. With zero rails this is the
            // only change made to myMainBase.
            myMainBase = Strings.Replace(myMainBase, "[rails]", "");
        }
    }
}

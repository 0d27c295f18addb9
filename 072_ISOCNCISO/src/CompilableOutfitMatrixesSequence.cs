/*
 * Binds three device matrices of a configuration, for heads, tool holders and tools, into one
 * compilable token sequence, and copies outfit parameters from a parsed ISO parameter object into
 * them. The constructor builds each matrix from a device path, checks its column layout against a
 * fixed type table, subscribes to its Changed event, and then lists the three in a
 * CompilableTokensList. TransmitOutfitMatrixesDataToAlbatros handles heads, tool holders and tools
 * in that order. For each it reads the current block from the device, overwrites rows for elements
 * present in the input, zeroes rows of absent tool holders and tools, and writes the block back.
 * Device changes are forwarded to subscribers through the UpdateHeadMatrix, UpdateToolHolderMatrix
 * and UpdateToolMatrix events, and nested exception types describe bad matrix layouts and missing
 * or unconfigured outfit data.
 */
using System;
using Mg = System.Runtime.CompilerServices;

using Cz = RalneVo.Base.Compiler;
using G1 = ISOCNC.Param;
using Bk = RalneVo.Base.AlbatrosOLEInterface;
using Hg = RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;
using Wx = RalneVo.Base;
using Ka = RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;

using fl = RalneVo.Base.AlbatrosOLEInterface.Devices;

namespace ISOCNC.ISO
{
    public sealed partial class CompilableOutfitMatrixesSequence : Cz.CompilableTokensSequence
    {
        /// <summary>
        /// The three matrices are set once by InitializeMatrixes during construction, and every
        /// other member uses them without a null check. Each wraps a device whose column layout has
        /// already passed the matching Validate method.
        /// </summary>
        Bk.CompilableMatrix headsMatrix;
        Bk.CompilableMatrix toolHoldersMatrix;
        Bk.CompilableMatrix toolsMatrix;
        
        public Bk.CompilableMatrix HeadsMatrix
        {
            [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] get { return (headsMatrix); }
        }
        
        public Bk.CompilableMatrix ToolHoldersMatrix
        {
            [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] get { return (toolHoldersMatrix); }
        }
        
        public Bk.CompilableMatrix ToolsMatrix
        {
            [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] get { return (toolsMatrix); }
        }
        
        /// <summary>
        /// Accepts the heads device only if it has at least as many columns as
        /// HeadsMatrixColumns.Types (eight) and its first eight columns have exactly those types,
        /// in order. Extra columns after them are not checked. A short matrix throws
        /// InsufficientColumnsException with the actual and required counts. The first column with
        /// a wrong type throws TypeMismatchColumnException naming its zero-based index.
        /// </summary>
        [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] private void ValidateHeadsMatrix()
        {
            // The count check must come first so the loop below never indexes past the end of
            // ColumnInfos.
            if (headsMatrix.Device.ColumnInfos.Length < HeadsMatrixColumns.Types.Length) { throw (new InsufficientColumnsException(InvalidOutfitGPLMatrix.Heads, (uint)headsMatrix.Device.ColumnInfos.Length, (uint)HeadsMatrixColumns.Types.Length)); }
            for (ushort i = 0; i < (HeadsMatrixColumns.Types.Length); i++)
            { if (headsMatrix.Device.ColumnInfos[i].Type != HeadsMatrixColumns.Types[i]) { throw (new TypeMismatchColumnException(InvalidOutfitGPLMatrix.Heads, i, headsMatrix.Device.ColumnInfos[i].Type, HeadsMatrixColumns.Types[i])); } }
        }
        
        /// <summary>
        /// Same check as ValidateHeadsMatrix, against the five-column tool holder table. A device
        /// with five or more columns passes if columns 0 to 4 have the listed types.
        /// </summary>
        [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] private void ValidateToolHoldersMatrix()
        {
            if (toolHoldersMatrix.Device.ColumnInfos.Length < ToolHoldersMatrixColumns.Types.Length) { throw (new InsufficientColumnsException(InvalidOutfitGPLMatrix.ToolHolders, (uint)toolHoldersMatrix.Device.ColumnInfos.Length, (uint)ToolHoldersMatrixColumns.Types.Length)); }
            for (ushort i = 0; i < (ToolHoldersMatrixColumns.Types.Length); i++)
            { if (toolHoldersMatrix.Device.ColumnInfos[i].Type != ToolHoldersMatrixColumns.Types[i]) { throw (new TypeMismatchColumnException(InvalidOutfitGPLMatrix.ToolHolders, i, toolHoldersMatrix.Device.ColumnInfos[i].Type, ToolHoldersMatrixColumns.Types[i])); } }
        }
        
        /// <summary>
        /// Same check against the two-column tools table, so only the first two columns are
        /// constrained. The tool transfer later uses however many columns the device returns, and
        /// columns beyond the first two receive custom parameters.
        /// </summary>
        [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] private void ValidateToolsMatrix()
        {
            if (toolsMatrix.Device.ColumnInfos.Length < ToolsMatrixColumns.Types.Length) { throw (new InsufficientColumnsException(InvalidOutfitGPLMatrix.Tools, (uint)toolsMatrix.Device.ColumnInfos.Length, (uint)ToolsMatrixColumns.Types.Length)); }
            for (ushort i = 0; i < (ToolsMatrixColumns.Types.Length); i++)
            { if (toolsMatrix.Device.ColumnInfos[i].Type != ToolsMatrixColumns.Types[i]) { throw (new TypeMismatchColumnException(InvalidOutfitGPLMatrix.Tools, i, toolsMatrix.Device.ColumnInfos[i].Type, ToolsMatrixColumns.Types[i])); } }
        }
        
        /// <summary>
        /// Each matrix is built, validated and subscribed before the next one is built, so a
        /// validation failure stops construction at that matrix. In that case later matrices stay
        /// null, ctl is not set, and the handlers of earlier matrices are already attached. Cfg is
        /// shared by all three matrices.
        /// </summary>
        [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] private void InitializeMatrixes(Bk::AlbyConfigurationDevicePath Cfg1, Bk::AlbyConfigurationDevicePath Cfg2, Bk::AlbyConfigurationDevicePath Cfg3, Bk::AlbyConfiguration Cfg)
        {
            headsMatrix = new Bk::CompilableMatrix(Cfg1, Cfg);
            ValidateHeadsMatrix();
            headsMatrix.Device.Changed += OnHeadMatrixChanged;
            
            toolHoldersMatrix = new Bk::CompilableMatrix(Cfg2, Cfg);
            ValidateToolHoldersMatrix();
            toolHoldersMatrix.Device.Changed += OnToolHolderMatrixChanged;
            
            toolsMatrix = new Bk::CompilableMatrix(Cfg3, Cfg);
            ValidateToolsMatrix();
            toolsMatrix.Device.Changed += OnToolMatrixChanged;
            
            // The order heads, tool holders, tools fixes the order of the tokens in the compiled
            // sequence held by ctl.
            ctl = new Cz.CompilableTokensList(new Cz.ICompilable[] { headsMatrix, toolHoldersMatrix, toolsMatrix });
        }

        /// <summary>
        /// Builds each device path by joining the device name and the matrix name with a dot. For
        /// example, device Dev and matrix OutfitHeadsMatrix give the path Dev.OutfitHeadsMatrix.
        /// </summary>
        [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] private void InitializeMatrixes(string DeviceName, string HeadMatrixName, string ToolHolderMatrixName, string ToolMatrixName, Bk::AlbyConfiguration Cfg)
        {
            Bk::AlbyConfigurationDevicePath Cfg1= new Bk::AlbyConfigurationDevicePath(DeviceName + "." + HeadMatrixName);
            Bk::AlbyConfigurationDevicePath Cfg2= new Bk::AlbyConfigurationDevicePath(DeviceName + "." + ToolHolderMatrixName);
            Bk::AlbyConfigurationDevicePath Cfg3= new Bk::AlbyConfigurationDevicePath(DeviceName + "." + ToolMatrixName);

            InitializeMatrixes(Cfg1, Cfg2, Cfg3, Cfg);
        }
        
        /// <summary>
        /// Only null matrix names are replaced by the defaults; an empty string is kept and yields
        /// a path ending in a dot. Validation exceptions from InitializeMatrixes propagate out of
        /// the constructor.
        /// </summary>
        [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] public CompilableOutfitMatrixesSequence(Bk::AlbyConfiguration Cfg, string DeviceName, string HeadMatrixName, string ToolHolderMatrixName, string ToolMatrixName)
        {
            InitializeMatrixes(DeviceName, HeadMatrixName ?? "OutfitHeadsMatrix", ToolHolderMatrixName ?? "OutfitToolHoldersMatrix", ToolMatrixName ?? "OutfitToolsMatrix", Cfg);
        }
        
        /// <summary>
        /// Returns true after all three matrices have been written. Returns false when a custom
        /// tool parameter does not parse or when a per-row block catches
        /// MatrixElementCOMAccessException; by then the earlier matrices, in the order heads, tool
        /// holders, tools, may already have been written to the device. A missing outfit section
        /// throws IsoParNotConfigured, and an element lacking an attribute throws
        /// IsoParLackingException.
        /// </summary>
        [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] public Boolean TransmitOutfitMatrixesDataToAlbatros(G1.ISOOutfitPar InputOutfitPar)
        {
            //Variables
            ushort Index;
            // ReadData, WriteData, RowValues and RowObjects are reused for each of the three
            // matrices, and each section reassigns them before use.
            Object[,] ReadData, WriteData;
            double[] RowValues;
            object[] RowObjects;
            G1.ToolHolder ToolHolder;
            Hg::AlbyMatrix OutfitToolHolderMatrix;
            double[,] ToolHolderDimensionsMatrix;
            G1.Tool Tool;
            Hg::AlbyMatrix OutfitToolMatrix;
            int ToolDimensionsMatrixColumns;
            double[,] ToolDimensionsMatrix;

            // HEAD MATRIX ...
            try
            {
                //Obtain the matrix device of the heads CompilableMatrix
                Hg::AlbyMatrix OutfitHeadsMatrix = this.headsMatrix.Device;
                //Read the Matrix from the ALBATROS
                ReadData =(Object[,])OutfitHeadsMatrix.GetMatrixData( 1, (ushort) InputOutfitPar.Heads.Count);
                
                double[,] HeadMatrix= new double[ InputOutfitPar.Heads.Count, 8 ];

                for (int i = 0; i < InputOutfitPar.Heads.Count; ++i)
                {
                    for (Int32 j = 0; j < 8; ++j)
                    {
                        HeadMatrix[i, j] = Convert.ToDouble(ReadData[i, j]);
                    }
                }

                //fill the ArrayBase with the parameters transmited
                for (ushort ItemIndexBase1 = 1; ItemIndexBase1 <= InputOutfitPar.Heads.Count; ItemIndexBase1++)
                {
                    // Heads are looked up by 1-based number while block rows are 0-based, so head
                    // n goes to row n - 1. A null head leaves its row holding the values just read
                    // from the device, unlike tool holders and tools, whose absent rows are
                    // zeroed.
                    G1.Head CurrentHead = InputOutfitPar.Heads[ItemIndexBase1];

                    if (CurrentHead != null) // Verifica se o indice do Head existe no OutFit...
                    {
                        Index = (ushort)(ItemIndexBase1 - 1);
                        try
                        {
                            // Column order is offsets X, Y, Z, then DisAx X, Y, Z, then Delta and
                            // Gamma, matching the eight Real64 columns checked by
                            // ValidateHeadsMatrix.
                            HeadMatrix[Index, 0] = CurrentHead.Offsets.X;
                            HeadMatrix[Index, 1] = CurrentHead.Offsets.Y;
                            HeadMatrix[Index, 2] = CurrentHead.Offsets.Z;
                            HeadMatrix[Index, 3] = CurrentHead.DisAx.X;
                            HeadMatrix[Index, 4] = CurrentHead.DisAx.Y;
                            HeadMatrix[Index, 5] = CurrentHead.DisAx.Z;
                            HeadMatrix[Index, 6] = CurrentHead.Delta;
                            HeadMatrix[Index, 7] = CurrentHead.Gamma;
                        }
                        catch (Hg::AlbyMatrix.MatrixElementCOMAccessException)
                        {
                            return false;
                        }
                        finally
                        {
                        }
                    }
                }
                
                //Converte a matriz para um formato passivel de transmissao para o ALBATROS
                WriteData = new Object[(ushort) InputOutfitPar.Heads.Count, 8];
                // Each row's doubles are copied into an object array with Array.CopyTo, which
                // boxes every value. WriteData therefore holds boxed doubles in the object form
                // that SetMatrixData takes.
                RowValues= new double[8];
                RowObjects= new Object[8];

                for (Int32 j = 0; j < InputOutfitPar.Heads.Count; ++j)
                {
                    for (Int32 k = 0; k < 8; ++k)
                    {
                        RowValues[k] = HeadMatrix[j,k];
                    }
                    RowObjects = new Object[8];
                    RowValues.CopyTo(RowObjects, 0);
                    for (Int32 k = 0; k < 8; ++k)
                    {
                        WriteData[j,k] = RowObjects[k];
                    }
                }

                //Transmit the data to ALBATROS
                OutfitHeadsMatrix.SetMatrixData(1, (ushort) InputOutfitPar.Heads.Count, WriteData);
            }
            catch 
            {
                // Any exception raised anywhere in the head section, including reading the input,
                // converting cells or the write itself, is reported as IsoParNotConfigured for
                // Head. A return false from the inner catch leaves the method without passing
                // through here.
                throw (new IsoParNotConfigured(G1.OutfitElement.Head));
            }

            
            // TOOL HOLDER MATRIX ...
            try
            {
                // Reading entry 0 only tests whether tool holders are configured. Any exception
                // becomes IsoParNotConfigured, and the value read is replaced in the loop below.
                ToolHolder = InputOutfitPar.ToolHolders[0];
            }
            catch 
            {
                throw (new IsoParNotConfigured(G1.OutfitElement.ToolHolder));
            }
                
            OutfitToolHolderMatrix = this.toolHoldersMatrix.Device;

            // Unlike heads, the tool holder block always covers 99 rows of five columns, whatever
            // the input holds, so every tool holder number from 1 to 99 is rewritten on each
            // transfer.
            ReadData = (Object[,])OutfitToolHolderMatrix.GetMatrixData(1, 99);


            ToolHolderDimensionsMatrix= new double[99, 5];

            for (Int32 i = 0; i < 99; ++i)
            {
                for (Int32 j = 0; j < 5; ++j)
                {
                    ToolHolderDimensionsMatrix[i, j] = Convert.ToDouble(ReadData[i, j]);
                }
            }

            //fill the ArrayBase with the parameters transmited
            for (ushort ItemIndexBase1 = 1; ItemIndexBase1 <= 99; ItemIndexBase1++)
            {
                try
                {
                    Index = (ushort)(ItemIndexBase1 - 1);
                    // The indexer may throw AttributeLackException for an element that lacks an
                    // attribute. It is rethrown as IsoParLackingException with the tool holder
                    // number and the attribute index it reported; other exceptions from the
                    // indexer are not caught here.
                    ToolHolder = InputOutfitPar.ToolHolders[ItemIndexBase1];
                }
                catch (G1.AttributeLackException E)
                {
                    throw (new IsoParLackingException(G1.OutfitElement.ToolHolder, ItemIndexBase1, E.AttributeIndex));
                }
                
                if (ToolHolder != null)
                {
                    try
                    {
                        // Columns are offsets X, Y, Z, then Alpha and Beta, matching the five
                        // types checked by ValidateToolHoldersMatrix.
                        ToolHolderDimensionsMatrix[Index, 0] = ToolHolder.Offsets.X;
                        ToolHolderDimensionsMatrix[Index, 1] = ToolHolder.Offsets.Y;
                        ToolHolderDimensionsMatrix[Index, 2] = ToolHolder.Offsets.Z;
                        ToolHolderDimensionsMatrix[Index, 3] = ToolHolder.Alpha;
                        ToolHolderDimensionsMatrix[Index, 4] = ToolHolder.Beta;
                    }
                    catch (Hg::AlbyMatrix.MatrixElementCOMAccessException)
                    {
                        return false;
                    }
                    finally
                    {
                    }
                }
                else
                {
                    try
                    {
                        // For a tool holder absent from the input, each cell whose magnitude
                        // exceeds 1e-4 is set to zero. A cell already within 1e-4 of zero keeps
                        // the value read: for example, 0.00005 stays and 12.5 becomes 0.
                        if (Math.Abs(Convert.ToDouble(ToolHolderDimensionsMatrix[(short)Index, (short)0])) > 1.00E-04) 
                        { ToolHolderDimensionsMatrix[Index, 0] = 0; }
                        if (Math.Abs(Convert.ToDouble(ToolHolderDimensionsMatrix[(short)Index, (short)1])) > 1.00E-04) 
                        { ToolHolderDimensionsMatrix[Index, 1] = 0; }
                        if (Math.Abs(Convert.ToDouble(ToolHolderDimensionsMatrix[(short)Index, (short)2])) > 1.00E-04) 
                        { ToolHolderDimensionsMatrix[Index, 2] = 0; }
                        if (Math.Abs(Convert.ToDouble(ToolHolderDimensionsMatrix[(short)Index, (short)3])) > 1.00E-04) 
                        { ToolHolderDimensionsMatrix[Index, 3] = 0; }
                        if (Math.Abs(Convert.ToDouble(ToolHolderDimensionsMatrix[(short)Index, (short)4])) > 1.00E-04) 
                        { ToolHolderDimensionsMatrix[Index, 4] = 0; }
                    }
                    catch (RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyMatrix.MatrixElementCOMAccessException)
                    {
                        return false;
                    }
                }
            }

            //Converte a matriz para um formato passivel de transmissao para o ALBATROS
            WriteData = new Object[99, 5];
            // Same per-row boxing as for heads, over all 99 rows, before the single
            // SetMatrixData(1, 99, WriteData) call sends the whole block.
            RowValues = new double[5];
            RowObjects = new Object[5];

            for (Int32 j = 0; j < 99; ++j)
            {
                for (Int32 k = 0; k < 5; ++k)
                {
                    RowValues[k] = ToolHolderDimensionsMatrix[j, k];
                }
                RowObjects = new Object[5];
                RowValues.CopyTo(RowObjects, 0);

                for (Int32 k = 0; k < 5; ++k)
                {
                    WriteData[j, k] = RowObjects[k];
                }
            }

            //Transmit the data to ALBATROS
            OutfitToolHolderMatrix.SetMatrixData(1, 99, WriteData);


            // TOOL MATRIX ...
            try
            {
                Tool = InputOutfitPar.Tools[0];//Apenas para gerar a Exceçao
            }
            catch
            {
                throw (new IsoParNotConfigured(G1.OutfitElement.Tool));
            }

            OutfitToolMatrix = this.toolsMatrix.Device;

            // The tool block covers 999 rows. Its width is not fixed but taken from the upper
            // bound of the returned array's second dimension, so a device returning six columns
            // gives a 999 by 6 block.
            ReadData = (Object[,])OutfitToolMatrix.GetMatrixData( 1, 999);

            ToolDimensionsMatrixColumns = ReadData.GetUpperBound(1) + 1;
            
            ToolDimensionsMatrix = new double[999, ToolDimensionsMatrixColumns];

            for (Int32 j = 0; j < 999; ++j)
            {
                for (Int32 k = 0; k < ToolDimensionsMatrixColumns; ++k)
                {
                    ToolDimensionsMatrix[j, k] = Convert.ToDouble(ReadData[j, k]);
                }
            }
            //fill the ArrayBase with the parameters transmited
            for (ushort ItemIndexBase1 = 1; ItemIndexBase1 <= 999; ItemIndexBase1++)
            {
                Index = (ushort)(ItemIndexBase1 - 1);
                try
                {
                    // As with tool holders, an AttributeLackException from the indexer becomes
                    // IsoParLackingException carrying the tool number and the missing attribute
                    // index.
                    Tool = InputOutfitPar.Tools[ItemIndexBase1];
                }
                catch (G1.AttributeLackException E)
                {
                    throw (new IsoParLackingException(G1.OutfitElement.Tool, ItemIndexBase1, E.AttributeIndex));
                }

                if (Tool != null) //A verificaçao do Indice Base do Outfit é realizada na instrucao 'anterior'
                {                 //conforme descrito... Se algo falhar, excepçao.
                    try
                    {
                        // Columns 0 and 1 always get length and diameter. The remaining columns
                        // keep the values read from the device unless custom parameters overwrite
                        // them.
                        ToolDimensionsMatrix[Index, 0] = Tool.Length;
                        ToolDimensionsMatrix[Index, 1] = Tool.Diameter;
                        
                        if (Tool.CustomParameters != null)
                        #region CustomParameters
		                {
                            Double Result;
                            Int32 Index2;
                            Int32 k = 0;
                            // Custom parameters are copied in order until the first null entry,
                            // until 99 have been taken, or until the matrix runs out of columns.
                            // With six columns, the condition k + 2 < 6 allows k from 0 to 3,
                            // filling columns 2 to 5.
                            while (k < 99 && k + 2 < ToolDimensionsMatrixColumns)
                            {
                                if (Tool.CustomParameters[k] == null)
                                    break;
                                // Each entry is converted through its ToString text and
                                // Double.TryParse, which uses the current culture's number format.
                                // The first entry that does not parse ends the whole transfer with
                                // false, before the tool matrix is written.
                                if (Double.TryParse(Tool.CustomParameters[k].ToString(), out Result))
                                {
                                    // Custom parameter k lands in column k + 2 because columns 0
                                    // and 1 hold length and diameter; custom parameter 0 goes to
                                    // column 2. Custom parameters beyond the last column of the
                                    // matrix are not taken.
                                    Index2 = k + 2;
                                    ToolDimensionsMatrix[Index, Index2] = Result;
                                }
                                else
                                {
                                    return false;
                                }
                                ++k;
                                
                            }
                        }
                        #endregion
                    }
                    catch (RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyMatrix.MatrixElementCOMAccessException)
                    {
                        return false;
                    }
                }
                else
                {
                    try
                    {
                        // An absent tool has every column of its row checked across the full
                        // width, with the same rule as tool holders: values farther than 1e-4 from
                        // zero become 0, and smaller ones stay as read.
                        for (Int32 k = 0; k < ToolDimensionsMatrixColumns; ++k)
                        {
                            if (Math.Abs(Convert.ToDouble(ToolDimensionsMatrix[Index, k])) > 1.00E-04)
                            {ToolDimensionsMatrix[Index, k] = 0;}
                        }
                    }
                    catch (RalneVo.Base.AlbatrosOLEInterface.Devices.Variables.AlbyMatrix.MatrixElementCOMAccessException)
                    {
                        return false;
                    }
                }
            }

            //Converte a matriz para um formato passivel de transmissao para o ALBATROS
            WriteData = new Object[999, ToolDimensionsMatrixColumns];
            // The write block has the same 999 rows and column count as the block read, and each
            // row is boxed as for heads and tool holders.
            RowValues = new double[ToolDimensionsMatrixColumns];
            RowObjects = new Object[ToolDimensionsMatrixColumns];

            for (Int32 j = 0; j < 999; ++j)
            {
                for (Int32 k = 0; k < ToolDimensionsMatrixColumns; ++k)
                {
                    RowValues[k] = ToolDimensionsMatrix[j, k];
                }
                RowObjects = new Object[ToolDimensionsMatrixColumns];
                RowValues.CopyTo(RowObjects, 0);

                for (Int32 k = 0; k < ToolDimensionsMatrixColumns; ++k)
                {
                    WriteData[j, k] = RowObjects[k];
                }
            }
            //Transmit the data to ALBATROS
            OutfitToolMatrix.SetMatrixData(1, 999, WriteData);
            return true;
        }
        
        /// <summary>
        /// Calls UpdateMatrixData on the heads, tool holders and tools devices in that order, and
        /// needs the matrices set by the constructor. Any Changed events those devices raise reach
        /// subscribers through the handlers at the end of the class.
        /// </summary>
        [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] public void UpdateOutfitParametricFromAlbatros()
        {
            {
                headsMatrix.Device.UpdateMatrixData();
                toolHoldersMatrix.Device.UpdateMatrixData();
                toolsMatrix.Device.UpdateMatrixData();
            }
        }
        
        /// <summary>
        /// Identifies which of the three matrices failed validation. The value is carried by
        /// InvalidOutfitGPLMatrixException and shown in its ToString.
        /// </summary>
        public enum InvalidOutfitGPLMatrix
        {
            Heads = 0,
            ToolHolders = 1,
            Tools = 2
        }

        /// <summary>
        /// Common base for layout errors found by the Validate methods. It stores only the failing
        /// matrix, and its ToString gives the prefix that the derived messages extend.
        /// </summary>
        public abstract class InvalidOutfitGPLMatrixException : System.Exception
        { 
            InvalidOutfitGPLMatrix invalidGPLMatrix;
            public InvalidOutfitGPLMatrix InvalidGPLMatrix
            {
                [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] get { return (invalidGPLMatrix); }
            }
            [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] protected InvalidOutfitGPLMatrixException(InvalidOutfitGPLMatrix InvalidGPLMatrix) : base()
            {
                invalidGPLMatrix = InvalidGPLMatrix;
            }
            [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] public override string ToString()
            {
                return ("One of CompilableOutfitMatrixes' Device Variables Configuration is Invalid: " + invalidGPLMatrix + ". ");
            }
        }

        /// <summary>
        /// Thrown when a device matrix has fewer columns than its type table requires, for example
        /// a tool holder matrix with four columns against the five required. It records both
        /// counts, and its ToString appends them to the base text.
        /// </summary>
        public sealed class InsufficientColumnsException : InvalidOutfitGPLMatrixException
        {
            uint actualColumns;
            public uint ActualColumns
            {
                [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] get { return (actualColumns); }
            }
            uint requiredColumns;
            public uint RequiredColumns
            {
                [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] get { return (requiredColumns); }
            }
            [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] internal InsufficientColumnsException(InvalidOutfitGPLMatrix Matrix, uint ActualColumns, uint RequiredColumns) : base(Matrix)
            {
                actualColumns = ActualColumns;
                requiredColumns = RequiredColumns;
            }
            [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] public override string ToString()
            {
                return (base.ToString() + "The number of columns of the matrix is " + requiredColumns + ", but the CompilableOutfitMatrixes was configured for " + actualColumns);
            }
        }

        /// <summary>
        /// Thrown at the first column, in index order, whose device type differs from the required
        /// one. It records that zero-based index and both types.
        /// </summary>
        public sealed class TypeMismatchColumnException : InvalidOutfitGPLMatrixException
        {
            ushort mismatchColumnIndex;
            public ushort MismatchColumnIndex
            {
                [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] get { return (mismatchColumnIndex); }
            }
            Hg::AlbyVar.DataType actualType;
            public Hg::AlbyVar.DataType ActualType
            {
                [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] get { return (actualType); }
            }
            Hg::AlbyVar.DataType requiredType;
            public Hg::AlbyVar.DataType RequiredType
            {
                [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] get { return (requiredType); }
            }
            [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] internal TypeMismatchColumnException(InvalidOutfitGPLMatrix Matrix, ushort MismatchColumnIndex, Hg::AlbyVar.DataType ActualType, Hg::AlbyVar.DataType RequiredType) : base(Matrix)
            {
                mismatchColumnIndex = MismatchColumnIndex;
                actualType = ActualType;
                requiredType = RequiredType;
            }
            [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] public override string ToString()
            {
                return (base.ToString() + "Mismatch in column type: Columns " + mismatchColumnIndex + " is of type " + actualType + ", but the CompilableOutfitMatrixes requires that it should be of type " + requiredType);
            }
        }
        
        /// <summary>
        /// Required leading column types of the heads matrix: eight Real64 columns, one per value
        /// written for each head.
        /// </summary>
        static class HeadsMatrixColumns
        {
            public static Ka.AlbyVar.DataType[] Types = new Hg::AlbyVar.DataType[8] { Hg::AlbyVar.DataType.Real64, Hg::AlbyVar.DataType.Real64, Hg::AlbyVar.DataType.Real64, Hg::AlbyVar.DataType.Real64, Hg::AlbyVar.DataType.Real64, Hg::AlbyVar.DataType.Real64, Hg::AlbyVar.DataType.Real64, Hg::AlbyVar.DataType.Real64 };
        }
        
        /// <summary>
        /// Five Real64 columns for the tool holder offsets, Alpha and Beta.
        /// </summary>
        static class ToolHoldersMatrixColumns
        {
            public static Ka.AlbyVar.DataType[] Types = new Hg::AlbyVar.DataType[5] { Hg::AlbyVar.DataType.Real64, Hg::AlbyVar.DataType.Real64, Hg::AlbyVar.DataType.Real64, Hg::AlbyVar.DataType.Real64, Hg::AlbyVar.DataType.Real64 };
        }
        
        /// <summary>
        /// Only length and diameter are required for tools; further device columns are accepted
        /// without a type check.
        /// </summary>
        static class ToolsMatrixColumns
        {
            public static Ka.AlbyVar.DataType[] Types = new Hg::AlbyVar.DataType[2] { Hg::AlbyVar.DataType.Real64, Hg::AlbyVar.DataType.Real64 };
        }
        
        /// <summary>
        /// Reports that an outfit element in the input lacks an attribute. It carries the element
        /// kind, its 1-based number, and the attribute index taken from the AttributeLackException
        /// it replaces.
        /// </summary>
        public sealed class IsoParLackingException : System.Exception
        {
            static Wx::Range<ushort> headNumberRange;
            static Wx::Range<ushort> toolHolderNumberRange;
            static Wx::Range<ushort> toolNumberRange;
            static Wx::Range<ushort> headAttributeRange;
            static Wx::Range<ushort> toolHolderAttributeRange;
            static Wx::Range<ushort> toolAttributeRange;
            G1.OutfitElement element;
            public G1.OutfitElement Element
            {
                [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] get { return (element); }
            }
            ushort elementNumber;
            public ushort ElementNumber
            {
                [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] get { return (elementNumber); }
            }
            ushort lackingAttributeIndex;
            public ushort LackingAttributeIndex
            {
                [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] get { return (lackingAttributeIndex); }
            }
            /// <summary>
            /// Sets the number and attribute ranges for each element kind: heads 1 to 9 with
            /// attributes 0 to 7, tool holders 1 to 99 with 0 to 5, and tools 1 to 999 with 0 to 1.
            /// </summary>
            [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] static IsoParLackingException()
            {
                headNumberRange = new Wx::Range<ushort>(1, 9);
                toolHolderNumberRange = new Wx::Range<ushort>(1, 99);
                toolNumberRange = new Wx::Range<ushort>(1, 999);
                headAttributeRange = new Wx::Range<ushort>(0, 7);
                toolHolderAttributeRange = new Wx::Range<ushort>(0, 5);
                toolAttributeRange = new Wx::Range<ushort>(0, 1);
            }
            [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] internal IsoParLackingException(G1.OutfitElement Element, ushort ElementNumber, ushort LackingAttributeIndex)
            {
                element = Element;
                switch (Element)
                {
                    case G1.OutfitElement.Head:
                        headNumberRange.IsIn(ElementNumber);
                        headAttributeRange.IsIn(LackingAttributeIndex);
                        break;
                    case G1.OutfitElement.ToolHolder:
                        toolHolderNumberRange.IsIn(ElementNumber);
                        toolHolderAttributeRange.IsIn(LackingAttributeIndex);
                        break;
                    case G1.OutfitElement.Tool:
                        toolNumberRange.IsIn(ElementNumber);
                        toolAttributeRange.IsIn(LackingAttributeIndex);
                        break;
                }
                elementNumber = ElementNumber;
                lackingAttributeIndex = LackingAttributeIndex;
            }
            [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] public override string ToString()
            {
                return ("Outfit Parameterization in ISO File is missing " + lackingAttributeIndex + "-indexed attribute of " + element + " " + elementNumber);
            }
        }

        /// <summary>
        /// Reports an outfit section (heads, tool holders or tools) that could not be accessed at
        /// all. TransmitOutfitMatrixesDataToAlbatros throws it in place of whatever exception the
        /// access raised.
        /// </summary>
        public sealed class IsoParNotConfigured : System.Exception
        {
            G1.OutfitElement element;
            public G1.OutfitElement Element
            {
                [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] get { return (element); }
            }
            [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] internal IsoParNotConfigured(G1.OutfitElement Element) : base()
            {
                element = Element;
            }
            [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] public override string ToString()
            {
                return ("Outfit Parameterization in ISO File is not configured for: " + element);
            }
        }
        
        /// <summary>
        /// Carries the matrix passed to the Update events. The handlers below fill it with the
        /// NewValue of the device Changed event.
        /// </summary>
        public sealed class UpdateMatrixEventArgs : System.EventArgs
        {
            Hg::AlbyMatrix matrix;
            public Hg::AlbyMatrix Matrix
            {
                [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] get { return (matrix); }
            }
            [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] public UpdateMatrixEventArgs(Hg::AlbyMatrix Matrix) : base()
            {
                matrix = Matrix;
            }
        }
        
        /// <summary>
        /// Each of the three events is raised by its Raise method only when it has subscribers, and
        /// only from the matching device Changed handler subscribed in InitializeMatrixes.
        /// </summary>
        public event UpdateMatrixEventHandler UpdateHeadMatrix;
        
        [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] private void RaiseUpdateHeadMatrix(Hg::AlbyMatrix Matrix)
        {
            if (UpdateHeadMatrix != null)
            {
                UpdateMatrixEventArgs e = new UpdateMatrixEventArgs(Matrix);
                UpdateHeadMatrix(this, e);
            }
        }
        
        /// <summary>
        /// Subscribed to the tools device in InitializeMatrixes; forwards the new matrix value to
        /// UpdateToolMatrix subscribers.
        /// </summary>
        [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] private void OnToolMatrixChanged(object sender, fl::DeviceEventArgs<Hg::AlbyMatrix> e)
        {
            RaiseUpdateToolMatrix(e.NewValue);
        }
        
        public event UpdateMatrixEventHandler UpdateToolHolderMatrix;
        
        [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] private void RaiseUpdateToolHolderMatrix(Hg::AlbyMatrix Matrix)
        {
            if (UpdateToolHolderMatrix != null)
            {
                UpdateMatrixEventArgs e = new UpdateMatrixEventArgs(Matrix);
                UpdateToolHolderMatrix(this, e);
            }
        }
        
        /// <summary>
        /// Subscribed to the tool holders device in InitializeMatrixes; forwards the new matrix
        /// value to UpdateToolHolderMatrix subscribers.
        /// </summary>
        [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] private void OnToolHolderMatrixChanged(object sender, fl::DeviceEventArgs<Hg::AlbyMatrix> e)
        {
            RaiseUpdateToolHolderMatrix(e.NewValue);
        }
        
        public event UpdateMatrixEventHandler UpdateToolMatrix;
        
        [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] private void RaiseUpdateToolMatrix(Hg::AlbyMatrix Matrix)
        {
            if (UpdateToolMatrix != null)
            {
                UpdateMatrixEventArgs e = new UpdateMatrixEventArgs(Matrix);
                UpdateToolMatrix(this, e);
            }
        }
        
        /// <summary>
        /// Subscribed to the heads device in InitializeMatrixes; forwards the new matrix value to
        /// UpdateHeadMatrix subscribers.
        /// </summary>
        [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] private void OnHeadMatrixChanged(object sender, fl::DeviceEventArgs<Hg::AlbyMatrix> e)
        {
            RaiseUpdateHeadMatrix(e.NewValue);
        }
        
        /// <summary>
        /// Joins the GPL code text and the hex compiled text from the base sequence, separated by
        /// the literal marker shown.
        /// </summary>
        [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] public override string ToString()
        {
            return (base.GetGPLCodeString() + "   0x   " + base.GetHexCompiledString());
        }
        
        /// <summary>
        /// Writes one indented line per matrix with its device name and its address in hex. It
        /// needs the three matrices set, so it requires an object whose constructor completed.
        /// </summary>
        [Mg::MethodImpl(Mg::MethodImplOptions.NoInlining)] public void AddDevicesLogicAddressesInfoTo(Wx::StreamWriterExtended StreamWriter)
        {
            StreamWriter.WriteLine("Variables: ");
            StreamWriter.Indent();
            {
                StreamWriter.WriteLine("- Heads Matrix is associated with " + headsMatrix.Device.Name + " variable at " + Wx::Diagnostics.HexDebug.GetByteSequenceString(headsMatrix.Device.Address));
                StreamWriter.WriteLine("- ToolHolders Matrix is associated with " + toolHoldersMatrix.Device.Name + " variable at " + Wx::Diagnostics.HexDebug.GetByteSequenceString(toolHoldersMatrix.Device.Address));
                StreamWriter.WriteLine("- Tools Matrix is associated with " + toolsMatrix.Device.Name + " variable at " + Wx::Diagnostics.HexDebug.GetByteSequenceString(toolsMatrix.Device.Address));
            }
            StreamWriter.Unindent();
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RalneVo.Base;
using RalneVo.Base.Compiler;
using RalneVo.Base.XML;
using Xunit;

namespace Suite.Tests.Base
{
    /// <summary>080 RalneVo.Base.Compiler: the GPL instruction catalogue and compiled macros, as 072 uses them.</summary>
    public class CompilerTests
    {
        const string Ns = "MinimalDictionaryEntrySchema.xsd";   // the namespace 072 loads the catalogue with

        static GPLMacrosDictionary LoadCatalogue(string parameterType)
        {
            string folder = Path.Combine(Path.GetTempPath(), "b1_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "InstructionsSchema.xsd"),
                "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema' targetNamespace='" + Ns + "' elementFormDefault='qualified'>" +
                "<xs:element name='GPLInstructionsList'><xs:complexType><xs:sequence><xs:any processContents='skip' maxOccurs='unbounded'/></xs:sequence></xs:complexType></xs:element></xs:schema>");
            File.WriteAllText(Path.Combine(folder, "InstructionsFile.xml"),
                "<GPLInstructionsList xmlns='" + Ns + "'>" +
                "<instruction name='MoveAxis' opCode='1A' asincOK='true' firmware='All' obsolete='false'><description>Moves an axis</description>" +
                "<parameterList><parameter type='" + parameterType + "' optional='false'><name>axis</name></parameter>" +
                "<parameter type='Double' optional='true'><name>speed</name></parameter></parameterList></instruction>" +
                "<instruction name='Wait' opCode='0x2B' asincOK='false' firmware='2.1' obsolete='true'/>" +
                "</GPLInstructionsList>");
            var doc = new ValidatedXMLDocument(Path.Combine(folder, "InstructionsSchema.xsd"), Path.Combine(folder, "InstructionsFile.xml"), Ns);
            return new GPLMacrosDictionary(new GPLMacrosList(doc));
        }

        [Fact]
        public void TheCatalogueIsLoadedIntoACaseInsensitiveDictionary()
        {
            GPLMacrosDictionary gpl = LoadCatalogue("Axis");

            Assert.Equal(3, gpl.Count);
            Assert.Equal(1, gpl["function"].OpCode);
            GPLMacroInfo move = gpl["MOVEAXIS"];
            Assert.Equal(0x1A, move.OpCode);
            Assert.True(move.AsincOK);
            Assert.Equal(new[] { ArgumentCompileType.Axis, ArgumentCompileType.Double }, move.Parameters.Select(p => p.Type).ToArray());
            Assert.True(move.Parameters[1].Optional);
            Assert.True(gpl["wait"].Obsolete);
            Assert.Equal(0x2B, gpl["wait"].OpCode);
        }

        [Fact]
        public void UnknownParameterTypesAndInstructionsAreRefused()
        {
            Assert.Throws<ArgumentException>(() => LoadCatalogue("axis"));
            Assert.Throws<KeyNotFoundException>(() => LoadCatalogue("Axis")["Jump"]);
        }

        [Fact]
        public void AMacroWithAnExpressionIsCompiledToItsByteCode()
        {
            GPLMacroInfo move = LoadCatalogue("Axis")["MoveAxis"];
            // as 072 does: numbers of the prefix form become doubles, operators become operands
            var tokens = new Expression("3 + 5 * 4").PreFixExpr
                .Select(o => o is Operand ? (ICompilable)new CompilableOperand((Operand)o) : new CompilableDouble(double.Parse((string)o)));
            var body = new CompilableTokensList(new ICompilable[] { move }.Concat(tokens).Concat(new ICompilable[] { new PlugToken() }).ToArray());
            var macro = new CompilableTokensList(new InstructionSizeToken((ushort)(2 + body.GetCompiledByteStreamSize())), body);

            byte[] code = macro.GetCompiledByteStream();
            Assert.Equal(2 + 2 + 3 * 9 + 2 * 3 + 1, code.Length);
            Assert.Equal(new byte[] { 38, 0, 0x1A, 0, 0x63, 0x2B, 0x02, 0x43 }, code.Take(8));
            Assert.Equal(BitConverter.GetBytes(3.0), code.Skip(8).Take(8));
            Assert.Equal(0, code.Last());
            Assert.Equal("38 MoveAxis + 3 * 5 4 [end]", macro.GetGPLCodeString());
            Assert.StartsWith("2600  1A00  63 2B02  43 0000000000000840", macro.GetHexCompiledString());
        }

        [Fact]
        public void OnlyOperatorsAndFunctionsAreCompilableOperands()
        {
            Assert.Throws<CompilableOperand.BadOperandException>(() => new CompilableOperand(Operand.OperandoDoppio));
            Assert.Equal("ARCSIN", new CompilableOperand(Operand.Arcoseno).GetGPLCodeString());
        }
    }
}

/*
 * Parses INTERLIS 1 model text with the generated lexer and parser, then checks the object tree
 * that comes back. It checks the model, the topic, the tables with their attributes and types, the
 * view, the format and the encoding, and the line and column a syntax error reports. Both tests go
 * through Parse, which builds a new lexer, token stream and parser on each call, so nothing
 * carries over from one test to the other.
 */
using System.Linq;
using Antlr.Runtime;
using BELDERIX.IM.CH.InterlisImport.ILI;
using BELDERIX.IM.CH.InterlisImport.ILI.Attributes;
using Xunit;

namespace BELDERIX.IM.CH.InterlisImport.Tests
{
    /// <summary>
    /// The INTERLIS 1 model is parsed as the structure and data wizards do (SelectInterlisFilePage,
    /// SpecifyImportFilePage): the character lexer, a lazy token stream with one token kept behind,
    /// and the parser's transfer rule.
    /// </summary>
    public class ILIParserTests
    {
        /// <summary>
        /// Holds one case of each kind the assertions check: a COORD2 domain, an enumeration with a
        /// nested level, OPTIONAL, an interval, AREA and SURFACE with line attributes, a relation
        /// with a // explanation //, IDENT and NO IDENT, a VIEW, FORMAT and CODE.
        /// </summary>
        private const string Model =
@"!! Bodenbedeckung, im Stil der amtlichen Vermessung
TRANSFER Test;

MODEL Vermessung
  DOMAIN
    LKoord = COORD2 480000.000  70000.000
                    840000.000 300000.000;
    Art = (Gebaeude, Strasse (Haupt, Neben), Wald);
    Textart = (Name, Nummer);

  TOPIC Bodenbedeckung =

    TABLE BoFlaeche =
      Nummer: TEXT*12;
      Typ: Art;
      Beschriftung: OPTIONAL Textart;
      Hoehe: OPTIONAL [0.0 .. 4000.0];
      Geometrie: AREA WITH (STRAIGHTS, ARCS) VERTEX LKoord
        WITHOUT OVERLAPS > 0.05;
    IDENT
      Nummer;
    END BoFlaeche;

    TABLE Grenze =
      Flaeche: SURFACE WITH (STRAIGHTS) VERTEX LKoord
        WITHOUT OVERLAPS > 0.002
        LINEATTR =
          Linienart: (sichtbar, unsichtbar);
        END;
      Gehoert_zu: -> BoFlaeche // Beziehung //;
    NO IDENT
    END Grenze;

  END Bodenbedeckung.

END Vermessung.

VIEW Sicht
  Bodenbedeckung.BoFlaeche: VERTEXINFO Geometrie // Info //;
END Sicht.

FORMAT FIX WITH LINESIZE = 80, TIDSIZE = 16;

CODE
  BLANK = DEFAULT, UNDEFINED = DEFAULT, CONTINUE = DEFAULT;
  TID = ANY;
END.
";

        /// <summary>
        /// transfer() is the start rule, so data holds a whole transfer from TRANSFER to the
        /// closing END of CODE; a syntax error comes out as ParserFailedException, as the second
        /// test shows.
        /// </summary>
        private static Transfer Parse(string data)
        {
            return new ILIParser(new LazyTokenStream(new ILILexer(new ANTLRStringStream(data)), 1)).transfer();
        }

        [Fact]
        public void AnInterlis1ModelGivesItsTopicsTablesAndAttributeTypes()
        {
            var transfer = Parse(Model);

            Assert.Equal("Vermessung", transfer.Model.Name);
            var topic = transfer.Model.Topics.Single();
            Assert.Equal("Bodenbedeckung", topic.Name);
            // The area and the surface get their line tables, as ITF transfers them.
            Assert.Equal(new[] { "BoFlaeche", "BoFlaeche_Geometrie", "Grenze", "Grenze_Flaeche" }, topic.Tables.Select(t => t.Name));

            // Tables keep declaration order with each line table right after its owner, so
            // BoFlaeche is at index 0 and Grenze is at index 2, not 1.
            var flaeche = topic.Tables.First();
            Assert.Equal(new[] { "Nummer", "Typ", "Beschriftung", "Hoehe", "Geometrie" }, flaeche.Attributes.Select(a => a.Name));
            Assert.Equal(12, ((Text)flaeche.Attributes[0].Type).MaxLength);
            var typ = (DomainReference)flaeche.Attributes[1].Type;
            // Nested values are flattened to dotted paths in order: Strasse (Haupt, Neben) gives
            // Strasse.Haupt and Strasse.Neben in place of Strasse itself.
            Assert.Equal(new[] { "Gebaeude", "Strasse.Haupt", "Strasse.Neben", "Wald" },
                ((Enumeration)typ.Referenced.Type).Values.Select(v => v.Value));
            // A domain whose name starts like the keyword TEXT is a reference, not a text type.
            Assert.Equal("Textart", ((DomainReference)flaeche.Attributes[2].Type).ReferencedName);
            Assert.True(flaeche.Attributes[2].IsOptional);
            Assert.IsType<Interval>(flaeche.Attributes[3].Type);
            var area = Assert.IsType<AreaPartition>(flaeche.Attributes[4].Type);
            Assert.Equal("Straight, Arc", string.Join(", ", area.Shapes.Select(s => s.Type)));
            Assert.Equal(0.05, area.Overlap);
            // The IDENT entry holds the same attribute object as the table, not a copy found by
            // name.
            Assert.Same(flaeche.Attributes[0], flaeche.Identifications.Single().Attributes.Single());

            var grenze = topic.Tables.ElementAt(2);
            var surface = Assert.IsType<Surface>(grenze.Attributes[0].Type);
            var linienart = surface.Attributes.Single();
            Assert.Equal(new[] { "sichtbar", "unsichtbar" }, ((Enumeration)linienart.Type).Values.Select(v => v.Value));
            // The -> target resolves to the BoFlaeche table object itself, and the text between
            // the two // marks becomes the attribute's explanation.
            Assert.Same(flaeche, ((TableReference)grenze.Attributes[1].Type).Referenced);
            Assert.Equal("Beziehung", grenze.Attributes[1].Explanation);
            Assert.Empty(grenze.Identifications);

            Assert.Equal("Sicht", transfer.Views.Single().Name);
            Assert.NotNull(transfer.Format);
            Assert.NotNull(transfer.Encoding);
        }

        [Fact]
        public void ASyntaxErrorIsReportedWithItsLineAndColumn()
        {
            // The '>' of WITHOUT OVERLAPS is missing (line 19).
            var ex = Assert.Throws<ParserFailedException>(() => Parse(Model.Replace("OVERLAPS > 0.05", "OVERLAPS 0.05")));

            // Line and column count from 1: in the altered line, eight spaces, WITHOUT, a space,
            // OVERLAPS and a space fill columns 1 to 25, so the 0 of 0.05 is at column 26, and the
            // message quotes '0' rather than the whole number.
            Assert.Equal(19, ex.Line);
            Assert.Equal(26, ex.Column);
            Assert.Equal("Line 19, column 26: Unexpected token '0'", ex.Message);
        }
    }
}

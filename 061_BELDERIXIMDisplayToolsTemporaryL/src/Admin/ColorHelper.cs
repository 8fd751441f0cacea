/*
 * Holds a fixed table from color names to "#AARRGGBB" strings and turns a looked-up name into a
 * System.Drawing.Color. The constructor fills the table once through LoadColors. After that,
 * GetColorNames and GetColorValueByName read the same dictionary and can be called in any order.
 * Names go out as plain strings for a caller to offer as choices, and a chosen name comes back to
 * GetColorValueByName, which parses the stored string with a shared ColorConverter. A lookup that
 * misses or fails to parse ends in Color.Black rather than an exception, except for a null name,
 * which the dictionary itself rejects.
 */
using System.Collections.Generic;
using System.Drawing;

namespace BELDERIX.IM.DisplayTools.TemporaryLayer.Admin
{
    /// <summary>
    /// A small helper to get different colors including the name of the color.
    /// </summary>
    internal class ColorHelper
    {
        /// <summary>
        /// Maps each name to a hex string. The default comparer is ordinal and case-sensitive, so
        /// "red" or " Red" misses and falls back to black. The field is null only until the
        /// constructor runs LoadColors.
        /// </summary>
        private Dictionary<string, string> colorDictionary;
        /// <summary>
        /// One converter is created per helper and reused for every lookup instead of being built
        /// per call.
        /// </summary>
        private ColorConverter colorConverter = new ColorConverter();

        /// <summary>
        /// Builds the table eagerly, so no member needs a null check on colorDictionary after
        /// construction.
        /// </summary>
        internal ColorHelper()
        {
            this.LoadColors();
        }

        /// <summary>
        /// Gets the color names.
        /// </summary>
        /// <returns>All color names.</returns>
        internal IEnumerable<string> GetColorNames()
        {
            // Returns the dictionary's live key collection, not a copy. Its enumeration order is
            // not guaranteed by the Dictionary contract, even though the table is filled in a
            // fixed sequence.
            return this.colorDictionary.Keys;
        }

        /// <summary>
        /// Gets the color value by color name.
        /// </summary>
        /// <param name="colorName">Name of the color.</param>
        /// <returns>The color value for a given color name, otherwise Color.Black.</returns>
        internal Color GetColorValueByName(string colorName)
        {
            // The empty starting value is overwritten by TryGetValue in both outcomes. On a miss
            // it becomes null, but it is then never passed to the converter.
            string colorValue = string.Empty;
            // Lookup is by exact string, so numbered keys must be passed as text: "12" matches,
            // while "012" or "12 " misses and returns black. A null colorName throws
            // ArgumentNullException here instead of reaching the black fallback. Example: "Teal"
            // finds "#FF008080", which converts to A=255, R=0, G=128, B=128.
            if (this.colorDictionary.TryGetValue(colorName, out colorValue))
            {
                try
                {
                    // ConvertFromString returns object, hence the cast. For the hash-prefixed
                    // strings in this table it yields a Color built from the parsed 32-bit ARGB
                    // value.
                    return (Color)this.colorConverter.ConvertFromString(colorValue);
                }
                catch
                {
                    // Any conversion exception is swallowed and mapped to black. A malformed entry
                    // added to the table would therefore render black without stopping the caller.
                    return Color.Black;
                }
            }

            // Unknown names also return black. Since "Black" is itself a table entry, callers
            // cannot tell a missing name from a real black selection by the result alone.
            return Color.Black;
        }

        /// <summary>
        /// Populates the table with Dictionary.Add, which throws ArgumentException on a repeated
        /// key, so every name added here must be unique or construction fails. Every value begins
        /// with the alpha byte FF, which makes all entries fully opaque.
        /// </summary>
        private void LoadColors()
        {
            // A new dictionary is created on each call, so running this again replaces the table
            // rather than adding duplicate keys to it. Only the constructor calls it.
            this.colorDictionary = new Dictionary<string, string>();

            // The first sixteen entries are named after common colors. For example, "Navy" holds
            // "#FF000080", which is red 0, green 0, blue 128.
            colorDictionary.Add("Red", "#FFFF0000");
            colorDictionary.Add("Blue", "#FF0000FF");
            colorDictionary.Add("Green", "#FF008000");
            colorDictionary.Add("Yellow", "#FFFFFF00");
            colorDictionary.Add("Black", "#FF000000");
            colorDictionary.Add("Silver", "#FFC0C0C0");
            colorDictionary.Add("Gray", "#FF808080");
            colorDictionary.Add("White", "#FFFFFFFF");
            colorDictionary.Add("Maroon", "#FF800000");
            colorDictionary.Add("Purple", "#FF800080");
            colorDictionary.Add("Fuchsia", "#FFFF00FF");
            colorDictionary.Add("Lime", "#FF00FF00");
            colorDictionary.Add("Olive", "#FF808000");
            colorDictionary.Add("Navy", "#FF000080");
            colorDictionary.Add("Teal", "#FF008080");
            colorDictionary.Add("Aqua", "#FF00FFFF");
            // Suffixed names such as "Blue1" or "Gray6" are separate keys with their own literal
            // values. The digit is part of the key string, and nothing derives one variant from
            // another.
            colorDictionary.Add("Blue1", "#FF005B90");
            colorDictionary.Add("Blue2", "#FF7295C1");
            colorDictionary.Add("Blue3", "#FFABBFDB");
            colorDictionary.Add("Blue4", "#FFD8D8D8");
            colorDictionary.Add("Gray2", "#FFADAA9C");
            colorDictionary.Add("Gray3", "#FFD6D7C4");
            colorDictionary.Add("Gray6", "#FFEEEEEE");
            colorDictionary.Add("Beige1", "#FF73715A");
            colorDictionary.Add("Beige5", "#FFFFFFE1");
            colorDictionary.Add("Red2", "#FFCE0000");
            // The numbered keys run from "1" to "208" in sequence, and their values are fixed
            // literals, not computed from the number. Example: "22" holds "#FFCC0000", which
            // parses to R=204, G=0, B=0.
            colorDictionary.Add("1", "#FF000033");
            colorDictionary.Add("2", "#FF003300");
            colorDictionary.Add("3", "#FF330000");
            colorDictionary.Add("4", "#FF000066");
            colorDictionary.Add("5", "#FF006600");
            colorDictionary.Add("6", "#FF660000");
            colorDictionary.Add("7", "#FF003333");
            colorDictionary.Add("8", "#FF330033");
            colorDictionary.Add("9", "#FF333300");
            colorDictionary.Add("10", "#FF000099");
            colorDictionary.Add("11", "#FF009900");
            colorDictionary.Add("12", "#FF990000");
            colorDictionary.Add("13", "#FF003366");
            colorDictionary.Add("14", "#FF006633");
            colorDictionary.Add("15", "#FF330066");
            colorDictionary.Add("16", "#FF336600");
            colorDictionary.Add("17", "#FF660033");
            colorDictionary.Add("18", "#FF663300");
            colorDictionary.Add("19", "#FF333333");
            colorDictionary.Add("20", "#FF0000CC");
            colorDictionary.Add("21", "#FF00CC00");
            colorDictionary.Add("22", "#FFCC0000");
            colorDictionary.Add("23", "#FF003399");
            colorDictionary.Add("24", "#FF009933");
            colorDictionary.Add("25", "#FF330099");
            colorDictionary.Add("26", "#FF339900");
            colorDictionary.Add("27", "#FF990033");
            colorDictionary.Add("28", "#FF993300");
            colorDictionary.Add("29", "#FF006666");
            colorDictionary.Add("30", "#FF660066");
            colorDictionary.Add("31", "#FF666600");
            colorDictionary.Add("32", "#FF333366");
            colorDictionary.Add("33", "#FF336633");
            colorDictionary.Add("34", "#FF663333");
            colorDictionary.Add("35", "#FF0033CC");
            colorDictionary.Add("36", "#FF00CC33");
            colorDictionary.Add("37", "#FF3300CC");
            colorDictionary.Add("38", "#FF33CC00");
            colorDictionary.Add("39", "#FFCC0033");
            colorDictionary.Add("40", "#FFCC3300");
            colorDictionary.Add("41", "#FF006699");
            colorDictionary.Add("42", "#FF009966");
            colorDictionary.Add("43", "#FF660099");
            colorDictionary.Add("44", "#FF669900");
            colorDictionary.Add("45", "#FF990066");
            colorDictionary.Add("46", "#FF996600");
            colorDictionary.Add("47", "#FF333399");
            colorDictionary.Add("48", "#FF339933");
            colorDictionary.Add("49", "#FF993333");
            colorDictionary.Add("50", "#FF336666");
            colorDictionary.Add("51", "#FF663366");
            colorDictionary.Add("52", "#FF666633");
            colorDictionary.Add("53", "#FF0033FF");
            colorDictionary.Add("54", "#FF00FF33");
            colorDictionary.Add("55", "#FF3300FF");
            colorDictionary.Add("56", "#FF33FF00");
            colorDictionary.Add("57", "#FFFF0033");
            colorDictionary.Add("58", "#FFFF3300");
            colorDictionary.Add("59", "#FF0066CC");
            colorDictionary.Add("60", "#FF00CC66");
            colorDictionary.Add("61", "#FF6600CC");
            colorDictionary.Add("62", "#FF66CC00");
            colorDictionary.Add("63", "#FFCC0066");
            colorDictionary.Add("64", "#FFCC6600");
            colorDictionary.Add("65", "#FF009999");
            colorDictionary.Add("66", "#FF990099");
            colorDictionary.Add("67", "#FF999900");
            colorDictionary.Add("68", "#FF3333CC");
            colorDictionary.Add("69", "#FF33CC33");
            colorDictionary.Add("70", "#FFCC3333");
            colorDictionary.Add("71", "#FF336699");
            colorDictionary.Add("72", "#FF339966");
            colorDictionary.Add("73", "#FF663399");
            colorDictionary.Add("74", "#FF669933");
            colorDictionary.Add("75", "#FF993366");
            colorDictionary.Add("76", "#FF996633");
            colorDictionary.Add("77", "#FF666666");
            colorDictionary.Add("78", "#FF0066FF");
            colorDictionary.Add("79", "#FF00FF66");
            colorDictionary.Add("80", "#FF6600FF");
            colorDictionary.Add("81", "#FF66FF00");
            colorDictionary.Add("82", "#FFFF0066");
            colorDictionary.Add("83", "#FFFF6600");
            colorDictionary.Add("84", "#FF0099CC");
            colorDictionary.Add("85", "#FF00CC99");
            colorDictionary.Add("86", "#FF9900CC");
            colorDictionary.Add("87", "#FF99CC00");
            colorDictionary.Add("88", "#FFCC0099");
            colorDictionary.Add("89", "#FFCC9900");
            colorDictionary.Add("90", "#FF3333FF");
            colorDictionary.Add("91", "#FF33FF33");
            colorDictionary.Add("92", "#FFFF3333");
            colorDictionary.Add("93", "#FF3366CC");
            colorDictionary.Add("94", "#FF33CC66");
            colorDictionary.Add("95", "#FF6633CC");
            colorDictionary.Add("96", "#FF66CC33");
            colorDictionary.Add("97", "#FFCC3366");
            colorDictionary.Add("98", "#FFCC6633");
            colorDictionary.Add("99", "#FF339999");
            colorDictionary.Add("100", "#FF993399");
            colorDictionary.Add("101", "#FF999933");
            colorDictionary.Add("102", "#FF666699");
            colorDictionary.Add("103", "#FF669966");
            colorDictionary.Add("104", "#FF996666");
            colorDictionary.Add("105", "#FF0099FF");
            colorDictionary.Add("106", "#FF00FF99");
            colorDictionary.Add("107", "#FF9900FF");
            colorDictionary.Add("108", "#FF99FF00");
            colorDictionary.Add("109", "#FFFF0099");
            colorDictionary.Add("110", "#FFFF9900");
            colorDictionary.Add("111", "#FF00CCCC");
            colorDictionary.Add("112", "#FFCC00CC");
            colorDictionary.Add("113", "#FFCCCC00");
            colorDictionary.Add("114", "#FF3366FF");
            colorDictionary.Add("115", "#FF33FF66");
            colorDictionary.Add("116", "#FF6633FF");
            colorDictionary.Add("117", "#FF66FF33");
            colorDictionary.Add("118", "#FFFF3366");
            colorDictionary.Add("119", "#FFFF6633");
            colorDictionary.Add("120", "#FF3399CC");
            colorDictionary.Add("121", "#FF33CC99");
            colorDictionary.Add("122", "#FF9933CC");
            colorDictionary.Add("123", "#FF99CC33");
            colorDictionary.Add("124", "#FFCC3399");
            colorDictionary.Add("125", "#FFCC9933");
            colorDictionary.Add("126", "#FF6666CC");
            colorDictionary.Add("127", "#FF66CC66");
            colorDictionary.Add("128", "#FFCC6666");
            colorDictionary.Add("129", "#FF669999");
            colorDictionary.Add("130", "#FF996699");
            colorDictionary.Add("131", "#FF999966");
            colorDictionary.Add("132", "#FF00CCFF");
            colorDictionary.Add("133", "#FF00FFCC");
            colorDictionary.Add("134", "#FFCC00FF");
            colorDictionary.Add("135", "#FFCCFF00");
            colorDictionary.Add("136", "#FFFF00CC");
            colorDictionary.Add("137", "#FFFFCC00");
            colorDictionary.Add("138", "#FF3399FF");
            colorDictionary.Add("139", "#FF33FF99");
            colorDictionary.Add("140", "#FF9933FF");
            colorDictionary.Add("141", "#FF99FF33");
            colorDictionary.Add("142", "#FFFF3399");
            colorDictionary.Add("143", "#FFFF9933");
            colorDictionary.Add("144", "#FF33CCCC");
            colorDictionary.Add("145", "#FFCC33CC");
            colorDictionary.Add("146", "#FFCCCC33");
            colorDictionary.Add("147", "#FF6666FF");
            colorDictionary.Add("148", "#FF66FF66");
            colorDictionary.Add("149", "#FFFF6666");
            colorDictionary.Add("150", "#FF6699CC");
            colorDictionary.Add("151", "#FF66CC99");
            colorDictionary.Add("152", "#FF9966CC");
            colorDictionary.Add("153", "#FF99CC66");
            colorDictionary.Add("154", "#FFCC6699");
            colorDictionary.Add("155", "#FFCC9966");
            colorDictionary.Add("156", "#FF999999");
            colorDictionary.Add("157", "#FF33CCFF");
            colorDictionary.Add("158", "#FF33FFCC");
            colorDictionary.Add("159", "#FFCC33FF");
            colorDictionary.Add("160", "#FFCCFF33");
            colorDictionary.Add("161", "#FFFF33CC");
            colorDictionary.Add("162", "#FFFFCC33");
            colorDictionary.Add("163", "#FF6699FF");
            colorDictionary.Add("164", "#FF66FF99");
            colorDictionary.Add("165", "#FF9966FF");
            colorDictionary.Add("166", "#FF99FF66");
            colorDictionary.Add("167", "#FFFF6699");
            colorDictionary.Add("168", "#FFFF9966");
            colorDictionary.Add("169", "#FF66CCCC");
            colorDictionary.Add("170", "#FFCC66CC");
            colorDictionary.Add("171", "#FFCCCC66");
            colorDictionary.Add("172", "#FF9999CC");
            colorDictionary.Add("173", "#FF99CC99");
            colorDictionary.Add("174", "#FFCC9999");
            colorDictionary.Add("175", "#FF33FFFF");
            colorDictionary.Add("176", "#FFFF33FF");
            colorDictionary.Add("177", "#FFFFFF33");
            colorDictionary.Add("178", "#FF66CCFF");
            colorDictionary.Add("179", "#FF66FFCC");
            colorDictionary.Add("180", "#FFCC66FF");
            colorDictionary.Add("181", "#FFCCFF66");
            colorDictionary.Add("182", "#FFFF66CC");
            colorDictionary.Add("183", "#FFFFCC66");
            colorDictionary.Add("184", "#FF9999FF");
            colorDictionary.Add("185", "#FF99FF99");
            colorDictionary.Add("186", "#FFFF9999");
            colorDictionary.Add("187", "#FF99CCCC");
            colorDictionary.Add("188", "#FFCC99CC");
            colorDictionary.Add("189", "#FFCCCC99");
            colorDictionary.Add("190", "#FF66FFFF");
            colorDictionary.Add("191", "#FFFF66FF");
            colorDictionary.Add("192", "#FFFFFF66");
            colorDictionary.Add("193", "#FF99CCFF");
            colorDictionary.Add("194", "#FF99FFCC");
            colorDictionary.Add("195", "#FFCC99FF");
            colorDictionary.Add("196", "#FFCCFF99");
            colorDictionary.Add("197", "#FFFF99CC");
            colorDictionary.Add("198", "#FFFFCC99");
            colorDictionary.Add("199", "#FFCCCCCC");
            colorDictionary.Add("200", "#FF99FFFF");
            colorDictionary.Add("201", "#FFFF99FF");
            colorDictionary.Add("202", "#FFFFFF99");
            colorDictionary.Add("203", "#FFCCCCFF");
            colorDictionary.Add("204", "#FFCCFFCC");
            colorDictionary.Add("205", "#FFFFCCCC");
            colorDictionary.Add("206", "#FFCCFFFF");
            colorDictionary.Add("207", "#FFFFCCFF");
            // After this last entry the table holds 234 keys, 26 named and 208 numbered, and that
            // is what GetColorNames enumerates.
            colorDictionary.Add("208", "#FFFFFFCC");
        }
    }
}

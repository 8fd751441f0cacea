/*
 * Maps color names to System.Drawing colors from a fixed table built once in the constructor.
 * LoadColors fills a name-to-hex dictionary, GetColorNames exposes its keys for listing, and
 * GetColorValueByName turns a chosen key back into a Color by parsing the stored hex string with
 * one shared ColorConverter. Unknown names and unparsable values do not throw; both fall back to
 * Color.Black. The table is filled only from the constructor and not changed afterwards, so every
 * key returned by GetColorNames stays valid for lookup.
 */
using System.Collections.Generic;
using System.Drawing;

namespace BELDERIX.IM.CH.TbDisplayTools.Admin
{
    /// <summary>
    /// Instances are independent: each builds its own dictionary of 234 entries, so creating one
    /// per use repeats the load work.
    /// </summary>
    internal class ColorHelper
    {
        /// <summary>
        /// Keys are the names callers see and pass back. Values are hex strings in #AARRGGBB form,
        /// parsed on each lookup rather than stored as Color.
        /// </summary>
        private Dictionary<string, string> colorDictionary;
        /// <summary>
        /// Shared by every lookup on this instance; ConvertFromString accepts the leading-# hex
        /// form used by every table value.
        /// </summary>
        private ColorConverter colorConverter = new ColorConverter();

        internal ColorHelper()
        {
            // LoadColors must run here because both other methods dereference colorDictionary,
            // which is null until it is assigned.
            this.LoadColors();
        }

        /// <summary>
        /// Returns the dictionary's live key collection, not a copy, so names come out exactly as
        /// stored, including the bare number strings "1" to "208". Callers get no Color values from
        /// this and must call GetColorValueByName for each name.
        /// </summary>
        internal IEnumerable<string> GetColorNames()
        {
            return this.colorDictionary.Keys;
        }

        /// <summary>
        /// Lookup is exact and case-sensitive because the dictionary uses the default string
        /// comparer: "Red" resolves, "red" does not and returns Black. A null name reaches
        /// TryGetValue, which throws ArgumentNullException instead of falling back.
        /// </summary>
        internal Color GetColorValueByName(string colorName)
        {
            // Placeholder only; TryGetValue overwrites it on both success and failure.
            var value = string.Empty;

            // TryGetValue reports a miss without throwing, so an unknown name gets the same Black
            // fallback as a bad value.
            if (this.colorDictionary.TryGetValue(colorName, out value))
            {
                try
                {
                    // Example: "Red" maps to "#FFFF0000", which parses to A=255, R=255, G=0, B=0,
                    // an opaque red. The cast works because ConvertFromString returns the Color
                    // boxed as object.
                    return (Color)this.colorConverter.ConvertFromString(value);
                }
                catch
                {
                    // Any parse failure is swallowed and reported as Black, so a malformed table
                    // value looks the same to callers as a valid black entry; check the table, not
                    // the result, when a color comes out black unexpectedly.
                    return Color.Black;
                }
            }
            else
            {
                // By ARGB value this equals the result for the "Black" key, so the return value
                // alone cannot tell a miss from a hit.
                return Color.Black;
            }
        }

        /// <summary>
        /// Builds the table in three groups. Dictionary.Add throws ArgumentException on a repeated
        /// key, so every name across all groups must be unique or construction fails.
        /// </summary>
        private void LoadColors()
        {
            // Assigning a fresh instance means a second call would replace, not duplicate, the
            // entries.
            this.colorDictionary = new Dictionary<string, string>();

            // Basic Colors
            this.colorDictionary.Add("Red", "#FFFF0000");
            // Every value in the table starts with FF after the #, the alpha pair, so all colors
            // come out fully opaque.
            this.colorDictionary.Add("Blue", "#FF0000FF");
            this.colorDictionary.Add("Green", "#FF008000");
            this.colorDictionary.Add("Yellow", "#FFFFFF00");
            this.colorDictionary.Add("Black", "#FF000000");
            this.colorDictionary.Add("Silver", "#FFC0C0C0");
            this.colorDictionary.Add("Gray", "#FF808080");
            this.colorDictionary.Add("White", "#FFFFFFFF");
            this.colorDictionary.Add("Maroon", "#FF800000");
            this.colorDictionary.Add("Purple", "#FF800080");
            this.colorDictionary.Add("Fuchsia", "#FFFF00FF");
            this.colorDictionary.Add("Lime", "#FF00FF00");
            this.colorDictionary.Add("Olive", "#FF808000");
            this.colorDictionary.Add("Navy", "#FF000080");
            this.colorDictionary.Add("Teal", "#FF008080");
            // Sixteen basic entries end here. Their names overlap with System.Drawing known color
            // names, but the table decides the result, because the stored hex string is what gets
            // converted.
            this.colorDictionary.Add("Aqua", "#FF00FFFF");

            // Corporate Colors
            this.colorDictionary.Add("Blue1", "#FF005B90");
            // These share a prefix with basic entries such as Blue and Gray, but keys are matched
            // whole, so Blue1 and Blue never collide.
            this.colorDictionary.Add("Blue2", "#FF7295C1");
            this.colorDictionary.Add("Blue3", "#FFABBFDB");
            this.colorDictionary.Add("Blue4", "#FFD8D8D8");
            this.colorDictionary.Add("Gray2", "#FFADAA9C");
            this.colorDictionary.Add("Gray3", "#FFD6D7C4");
            this.colorDictionary.Add("Gray6", "#FFEEEEEE");
            this.colorDictionary.Add("Beige1", "#FF73715A");
            this.colorDictionary.Add("Beige5", "#FFFFFFE1");
            // The corporate group has ten entries, each a word followed by a digit, which
            // GetColorNames lists exactly as written.
            this.colorDictionary.Add("Red2", "#FFCE0000");

            // Windows CSS Colors -> https://www.w3schools.com/cssref/css_colors.asp
            this.colorDictionary.Add("1", "#FF000033");
            // From here on the keys are decimal digit strings, not numbers: a caller holding an
            // int must pass its string form, and "01" or " 1" would miss and return Black.
            this.colorDictionary.Add("2", "#FF003300");
            this.colorDictionary.Add("3", "#FF330000");
            this.colorDictionary.Add("4", "#FF000066");
            this.colorDictionary.Add("5", "#FF006600");
            this.colorDictionary.Add("6", "#FF660000");
            this.colorDictionary.Add("7", "#FF003333");
            this.colorDictionary.Add("8", "#FF330033");
            this.colorDictionary.Add("9", "#FF333300");
            this.colorDictionary.Add("10", "#FF000099");
            this.colorDictionary.Add("11", "#FF009900");
            this.colorDictionary.Add("12", "#FF990000");
            this.colorDictionary.Add("13", "#FF003366");
            this.colorDictionary.Add("14", "#FF006633");
            this.colorDictionary.Add("15", "#FF330066");
            this.colorDictionary.Add("16", "#FF336600");
            this.colorDictionary.Add("17", "#FF660033");
            this.colorDictionary.Add("18", "#FF663300");
            this.colorDictionary.Add("19", "#FF333333");
            this.colorDictionary.Add("20", "#FF0000CC");
            this.colorDictionary.Add("21", "#FF00CC00");
            this.colorDictionary.Add("22", "#FFCC0000");
            this.colorDictionary.Add("23", "#FF003399");
            this.colorDictionary.Add("24", "#FF009933");
            this.colorDictionary.Add("25", "#FF330099");
            this.colorDictionary.Add("26", "#FF339900");
            this.colorDictionary.Add("27", "#FF990033");
            this.colorDictionary.Add("28", "#FF993300");
            this.colorDictionary.Add("29", "#FF006666");
            this.colorDictionary.Add("30", "#FF660066");
            this.colorDictionary.Add("31", "#FF666600");
            this.colorDictionary.Add("32", "#FF333366");
            this.colorDictionary.Add("33", "#FF336633");
            this.colorDictionary.Add("34", "#FF663333");
            this.colorDictionary.Add("35", "#FF0033CC");
            this.colorDictionary.Add("36", "#FF00CC33");
            this.colorDictionary.Add("37", "#FF3300CC");
            this.colorDictionary.Add("38", "#FF33CC00");
            this.colorDictionary.Add("39", "#FFCC0033");
            this.colorDictionary.Add("40", "#FFCC3300");
            this.colorDictionary.Add("41", "#FF006699");
            this.colorDictionary.Add("42", "#FF009966");
            // Lookup cost does not grow with this list: the dictionary hashes the key, so "150" is
            // found as fast as "Red".
            this.colorDictionary.Add("43", "#FF660099");
            this.colorDictionary.Add("44", "#FF669900");
            this.colorDictionary.Add("45", "#FF990066");
            this.colorDictionary.Add("46", "#FF996600");
            this.colorDictionary.Add("47", "#FF333399");
            this.colorDictionary.Add("48", "#FF339933");
            this.colorDictionary.Add("49", "#FF993333");
            this.colorDictionary.Add("50", "#FF336666");
            this.colorDictionary.Add("51", "#FF663366");
            this.colorDictionary.Add("52", "#FF666633");
            this.colorDictionary.Add("53", "#FF0033FF");
            this.colorDictionary.Add("54", "#FF00FF33");
            this.colorDictionary.Add("55", "#FF3300FF");
            this.colorDictionary.Add("56", "#FF33FF00");
            this.colorDictionary.Add("57", "#FFFF0033");
            this.colorDictionary.Add("58", "#FFFF3300");
            this.colorDictionary.Add("59", "#FF0066CC");
            this.colorDictionary.Add("60", "#FF00CC66");
            this.colorDictionary.Add("61", "#FF6600CC");
            this.colorDictionary.Add("62", "#FF66CC00");
            this.colorDictionary.Add("63", "#FFCC0066");
            this.colorDictionary.Add("64", "#FFCC6600");
            this.colorDictionary.Add("65", "#FF009999");
            this.colorDictionary.Add("66", "#FF990099");
            this.colorDictionary.Add("67", "#FF999900");
            this.colorDictionary.Add("68", "#FF3333CC");
            this.colorDictionary.Add("69", "#FF33CC33");
            this.colorDictionary.Add("70", "#FFCC3333");
            this.colorDictionary.Add("71", "#FF336699");
            this.colorDictionary.Add("72", "#FF339966");
            this.colorDictionary.Add("73", "#FF663399");
            this.colorDictionary.Add("74", "#FF669933");
            this.colorDictionary.Add("75", "#FF993366");
            this.colorDictionary.Add("76", "#FF996633");
            this.colorDictionary.Add("77", "#FF666666");
            this.colorDictionary.Add("78", "#FF0066FF");
            this.colorDictionary.Add("79", "#FF00FF66");
            this.colorDictionary.Add("80", "#FF6600FF");
            this.colorDictionary.Add("81", "#FF66FF00");
            this.colorDictionary.Add("82", "#FFFF0066");
            this.colorDictionary.Add("83", "#FFFF6600");
            this.colorDictionary.Add("84", "#FF0099CC");
            this.colorDictionary.Add("85", "#FF00CC99");
            this.colorDictionary.Add("86", "#FF9900CC");
            this.colorDictionary.Add("87", "#FF99CC00");
            this.colorDictionary.Add("88", "#FFCC0099");
            this.colorDictionary.Add("89", "#FFCC9900");
            this.colorDictionary.Add("90", "#FF3333FF");
            this.colorDictionary.Add("91", "#FF33FF33");
            this.colorDictionary.Add("92", "#FFFF3333");
            this.colorDictionary.Add("93", "#FF3366CC");
            this.colorDictionary.Add("94", "#FF33CC66");
            this.colorDictionary.Add("95", "#FF6633CC");
            this.colorDictionary.Add("96", "#FF66CC33");
            this.colorDictionary.Add("97", "#FFCC3366");
            this.colorDictionary.Add("98", "#FFCC6633");
            this.colorDictionary.Add("99", "#FF339999");
            this.colorDictionary.Add("100", "#FF993399");
            this.colorDictionary.Add("101", "#FF999933");
            this.colorDictionary.Add("102", "#FF666699");
            // GetColorNames returns dictionary keys, whose enumeration order Dictionary does not
            // promise, so insertion order here is not a display-order contract.
            this.colorDictionary.Add("103", "#FF669966");
            this.colorDictionary.Add("104", "#FF996666");
            this.colorDictionary.Add("105", "#FF0099FF");
            this.colorDictionary.Add("106", "#FF00FF99");
            this.colorDictionary.Add("107", "#FF9900FF");
            this.colorDictionary.Add("108", "#FF99FF00");
            this.colorDictionary.Add("109", "#FFFF0099");
            this.colorDictionary.Add("110", "#FFFF9900");
            this.colorDictionary.Add("111", "#FF00CCCC");
            this.colorDictionary.Add("112", "#FFCC00CC");
            this.colorDictionary.Add("113", "#FFCCCC00");
            this.colorDictionary.Add("114", "#FF3366FF");
            this.colorDictionary.Add("115", "#FF33FF66");
            this.colorDictionary.Add("116", "#FF6633FF");
            this.colorDictionary.Add("117", "#FF66FF33");
            this.colorDictionary.Add("118", "#FFFF3366");
            this.colorDictionary.Add("119", "#FFFF6633");
            this.colorDictionary.Add("120", "#FF3399CC");
            this.colorDictionary.Add("121", "#FF33CC99");
            this.colorDictionary.Add("122", "#FF9933CC");
            this.colorDictionary.Add("123", "#FF99CC33");
            this.colorDictionary.Add("124", "#FFCC3399");
            this.colorDictionary.Add("125", "#FFCC9933");
            this.colorDictionary.Add("126", "#FF6666CC");
            this.colorDictionary.Add("127", "#FF66CC66");
            this.colorDictionary.Add("128", "#FFCC6666");
            this.colorDictionary.Add("129", "#FF669999");
            this.colorDictionary.Add("130", "#FF996699");
            this.colorDictionary.Add("131", "#FF999966");
            this.colorDictionary.Add("132", "#FF00CCFF");
            this.colorDictionary.Add("133", "#FF00FFCC");
            this.colorDictionary.Add("134", "#FFCC00FF");
            this.colorDictionary.Add("135", "#FFCCFF00");
            this.colorDictionary.Add("136", "#FFFF00CC");
            this.colorDictionary.Add("137", "#FFFFCC00");
            this.colorDictionary.Add("138", "#FF3399FF");
            this.colorDictionary.Add("139", "#FF33FF99");
            this.colorDictionary.Add("140", "#FF9933FF");
            this.colorDictionary.Add("141", "#FF99FF33");
            this.colorDictionary.Add("142", "#FFFF3399");
            this.colorDictionary.Add("143", "#FFFF9933");
            this.colorDictionary.Add("144", "#FF33CCCC");
            this.colorDictionary.Add("145", "#FFCC33CC");
            this.colorDictionary.Add("146", "#FFCCCC33");
            this.colorDictionary.Add("147", "#FF6666FF");
            this.colorDictionary.Add("148", "#FF66FF66");
            this.colorDictionary.Add("149", "#FFFF6666");
            this.colorDictionary.Add("150", "#FF6699CC");
            this.colorDictionary.Add("151", "#FF66CC99");
            this.colorDictionary.Add("152", "#FF9966CC");
            this.colorDictionary.Add("153", "#FF99CC66");
            this.colorDictionary.Add("154", "#FFCC6699");
            this.colorDictionary.Add("155", "#FFCC9966");
            this.colorDictionary.Add("156", "#FF999999");
            this.colorDictionary.Add("157", "#FF33CCFF");
            this.colorDictionary.Add("158", "#FF33FFCC");
            this.colorDictionary.Add("159", "#FFCC33FF");
            this.colorDictionary.Add("160", "#FFCCFF33");
            this.colorDictionary.Add("161", "#FFFF33CC");
            this.colorDictionary.Add("162", "#FFFFCC33");
            // Each of these is parsed again on every GetColorValueByName call; nothing caches the
            // Color, so repeated lookups of one key repeat the conversion.
            this.colorDictionary.Add("163", "#FF6699FF");
            this.colorDictionary.Add("164", "#FF66FF99");
            this.colorDictionary.Add("165", "#FF9966FF");
            this.colorDictionary.Add("166", "#FF99FF66");
            this.colorDictionary.Add("167", "#FFFF6699");
            this.colorDictionary.Add("168", "#FFFF9966");
            this.colorDictionary.Add("169", "#FF66CCCC");
            this.colorDictionary.Add("170", "#FFCC66CC");
            this.colorDictionary.Add("171", "#FFCCCC66");
            this.colorDictionary.Add("172", "#FF9999CC");
            this.colorDictionary.Add("173", "#FF99CC99");
            this.colorDictionary.Add("174", "#FFCC9999");
            this.colorDictionary.Add("175", "#FF33FFFF");
            this.colorDictionary.Add("176", "#FFFF33FF");
            this.colorDictionary.Add("177", "#FFFFFF33");
            this.colorDictionary.Add("178", "#FF66CCFF");
            this.colorDictionary.Add("179", "#FF66FFCC");
            this.colorDictionary.Add("180", "#FFCC66FF");
            this.colorDictionary.Add("181", "#FFCCFF66");
            this.colorDictionary.Add("182", "#FFFF66CC");
            this.colorDictionary.Add("183", "#FFFFCC66");
            this.colorDictionary.Add("184", "#FF9999FF");
            this.colorDictionary.Add("185", "#FF99FF99");
            this.colorDictionary.Add("186", "#FFFF9999");
            this.colorDictionary.Add("187", "#FF99CCCC");
            this.colorDictionary.Add("188", "#FFCC99CC");
            this.colorDictionary.Add("189", "#FFCCCC99");
            this.colorDictionary.Add("190", "#FF66FFFF");
            this.colorDictionary.Add("191", "#FFFF66FF");
            this.colorDictionary.Add("192", "#FFFFFF66");
            this.colorDictionary.Add("193", "#FF99CCFF");
            this.colorDictionary.Add("194", "#FF99FFCC");
            this.colorDictionary.Add("195", "#FFCC99FF");
            this.colorDictionary.Add("196", "#FFCCFF99");
            this.colorDictionary.Add("197", "#FFFF99CC");
            this.colorDictionary.Add("198", "#FFFFCC99");
            this.colorDictionary.Add("199", "#FFCCCCCC");
            this.colorDictionary.Add("200", "#FF99FFFF");
            this.colorDictionary.Add("201", "#FFFF99FF");
            this.colorDictionary.Add("202", "#FFFFFF99");
            this.colorDictionary.Add("203", "#FFCCCCFF");
            this.colorDictionary.Add("204", "#FFCCFFCC");
            this.colorDictionary.Add("205", "#FFFFCCCC");
            this.colorDictionary.Add("206", "#FFCCFFFF");
            this.colorDictionary.Add("207", "#FFFFCCFF");
            // The last numbered key is "208"; a new entry must use a key string not already
            // present, or Add throws during construction.
            this.colorDictionary.Add("208", "#FFFFFFCC");
        }

    }
}

/*
 * Normalises names for description elements. Each subclass sets an element name, a length cap and
 * whether spaces are allowed, then assigns Text. The Text setter rejects empty input, truncates to
 * the cap, and replaces every character outside the word class with an underscore. The three
 * subclasses differ only in those settings.
 */
using System;
using System.Text.RegularExpressions;
using TELDAREL.Messaging.InfoStrings;

namespace TELDAREL.Messaging.DataFormats
{
    public abstract class NameType //Based on AUTOSAR document FormatSpecification_V3.0.1.pdf
    {
        internal const string AllNonWordCharactersRegexPattern = @"\W";

        internal const string PrefixNumbersRegexPattern = @"^(\d.*)"; //Described from AUTOSAR Doc as as: '^[^\d](.)*, But found /^(\d.*)$/, which is wrong...'

        /// <summary>
        /// With the prefix pattern, a name that starts with a digit gains a leading underscore, so
        /// "2ab" becomes "_2ab".
        /// </summary>
        internal const string PrefixNumbersRegexReplacement = @"_$1";

        public string Text {
            get { return _text; }
            protected set {
                if (string.IsNullOrEmpty(value))
                {
                    throw new NullReferenceException();
                }
                // Truncation runs before the replacements, and each replacement swaps one
                // character for one, so the stored text never exceeds MaxLength.
                if (value.Length > MaxLength)
                {
                    value = value.Substring(0, MaxLength);
                }
                if (!WhiteSpaceAllowed)
                {
                    value = value.Replace(" ", "_");
                }

                _text = Regex.Replace(value, AllNonWordCharactersRegexPattern, "_", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            }
        }

        public string ElementName { get; protected set; }

        public int MaxLength { get; protected set; }

        public bool WhiteSpaceAllowed { get; protected set; }

        private string _text = string.Empty;

        protected NameType() {}
    }

    public class MnemonicType : NameType
    {
        public MnemonicType(string text)
        {
            ElementName = "MNEMONIC";
            WhiteSpaceAllowed = false;
            MaxLength = 256;

            // Text must be assigned last because its setter reads MaxLength and WhiteSpaceAllowed;
            // while MaxLength is still 0 the name would be cut to an empty string.
            Text = text;
        }
    }

    public class ShortName : NameType
    {
        public ShortName(string text) 
        {
            ElementName = "SHORT-NAME";
            WhiteSpaceAllowed = false;
            MaxLength = 128;

            Text = text;

        }
    }

    public class LongName : NameType
    {
        public LongName(string text) 
        {
            ElementName = "LONG-NAME";
            WhiteSpaceAllowed = true;
            MaxLength = 256;

            Text = text;
        }

    }
}

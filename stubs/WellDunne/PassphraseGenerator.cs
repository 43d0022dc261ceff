// Stand-in for WellDunne's passphrase library (not served): PassphraseGenerator with the options Employee.cs
// sets, building passphrases from random words with a cryptographic random source.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace WellDunne
{
    /// <summary>
    /// Generates passphrases made of random words, with optional uppercase letters, a number and a special character.
    /// </summary>
    public static class PassphraseGenerator
    {
        private static readonly string[] Words = (
            "able acid aged also area army away baby back ball band bank base bath bear beat bell belt best bird blue boat body bone book boot " +
            "born both bowl brave bread brick bring brown build busy cake calm camp card care cart cash cave chair chalk cheap chess child city " +
            "clay clean clock cloud coast coat cold cook cool copper corn cotton crab cream crisp crow dance dark dawn deep deer desk dinner dish " +
            "dog door dream dress drum duck dust eagle early earth east easy echo edge egg engine fable face farm fast feather field fire fish " +
            "flag flame flat flower fog forest fox frame fresh frog fruit garden gate giant glass globe gold grape grass green gull hammer hand " +
            "happy harbor hat hawk heart hill honey horse house ice island jacket jelly jolly kettle key kind king kite lake lamp lane leaf lemon " +
            "light lily lion lucky maple marble meadow melon mild mint moon moss mountain music nest night noble north oak ocean olive orange " +
            "otter owl paper park pearl pepper piano pine planet plum pond quick quiet rabbit rain river road robin rock rose ruby sail salt sand " +
            "silver sky smile snow soft song south spark spring star stone storm sugar summer sun swift table tiger tree tulip valley velvet " +
            "violet wagon warm water wave west whale wheat wind window winter wise wolf wood yellow zebra").Split(' ');

        private static readonly int ShortestWord = Words.Min(w => w.Length);

        /// <summary>
        /// Settings for one generated passphrase.
        /// </summary>
        public class GeneratorOptions
        {
            /// <summary>Fewest characters in the passphrase.</summary>
            public int MinLength { get; set; }
            /// <summary>Most characters in the passphrase.</summary>
            public int MaxLength { get; set; }
            /// <summary>Fewest words in the passphrase.</summary>
            public int MinWordCount { get; set; }
            /// <summary>The passphrase must contain an uppercase letter.</summary>
            public bool RequireUppercase { get; set; }
            /// <summary>Uppercase letters are only the first letters of the words.</summary>
            public bool UppercaseOnlyFirstLetters { get; set; }
            /// <summary>The passphrase must contain a digit.</summary>
            public bool RequireNumber { get; set; }
            /// <summary>The digit goes at the end rather than between words.</summary>
            public bool AppendNumberToEndOnly { get; set; }
            /// <summary>When set, the passphrase contains one of these characters.</summary>
            public string RequiredSpecialChars { get; set; }
        }

        /// <summary>
        /// Checks that a passphrase can satisfy the options; throws ArgumentException when it cannot.
        /// </summary>
        public static GeneratorOptions ValidateOptions(GeneratorOptions options)
        {
            if (options == null) throw new ArgumentNullException(nameof(options));
            if (options.MinWordCount < 1) throw new ArgumentException("MinWordCount must be at least 1.");
            if (options.MinLength < 1 || options.MaxLength < options.MinLength) throw new ArgumentException("MinLength must be at least 1 and no more than MaxLength.");
            if (options.MinWordCount * ShortestWord + ExtraLength(options) > options.MaxLength) throw new ArgumentException("MaxLength is too short for " + options.MinWordCount + " words.");
            return options;
        }

        /// <summary>
        /// Generates a passphrase that honours the options.
        /// </summary>
        public static string Generate(GeneratorOptions options)
        {
            ValidateOptions(options);
            int extra = ExtraLength(options);
            while (true)
            {
                var words = new System.Collections.Generic.List<string>();
                int length = extra;
                // Each word leaves room for the shortest words still required.
                while (words.Count < options.MinWordCount || length < options.MinLength)
                {
                    int budget = options.MaxLength - length - Math.Max(0, options.MinWordCount - words.Count - 1) * ShortestWord;
                    var fitting = Words.Where(w => w.Length <= budget).ToArray();
                    if (fitting.Length == 0) break;
                    var word = fitting[Next(fitting.Length)];
                    if (options.RequireUppercase && options.UppercaseOnlyFirstLetters) word = char.ToUpperInvariant(word[0]) + word.Substring(1);
                    words.Add(word);
                    length += word.Length;
                }
                if (words.Count < options.MinWordCount || length < options.MinLength) continue;

                if (options.RequireUppercase && !options.UppercaseOnlyFirstLetters)
                {
                    int w = Next(words.Count), c = Next(words[w].Length);
                    words[w] = words[w].Substring(0, c) + char.ToUpperInvariant(words[w][c]) + words[w].Substring(c + 1);
                }
                if (!string.IsNullOrEmpty(options.RequiredSpecialChars))
                {
                    words.Insert(Next(words.Count + 1), options.RequiredSpecialChars[Next(options.RequiredSpecialChars.Length)].ToString());
                }
                var digit = Next(10).ToString();
                if (options.RequireNumber && options.AppendNumberToEndOnly) words.Add(digit);
                else if (options.RequireNumber) words.Insert(Next(words.Count + 1), digit);
                return string.Concat(words);
            }
        }

        // Characters added besides the words: the digit and the special character.
        private static int ExtraLength(GeneratorOptions options)
        {
            return (options.RequireNumber ? 1 : 0) + (string.IsNullOrEmpty(options.RequiredSpecialChars) ? 0 : 1);
        }

        // A uniformly drawn number from 0 to max - 1.
        private static int Next(int max)
        {
            var bytes = new byte[4];
            using (var rng = new RNGCryptoServiceProvider())
            {
                uint limit = uint.MaxValue - uint.MaxValue % (uint)max;
                uint value;
                do
                {
                    rng.GetBytes(bytes);
                    value = BitConverter.ToUInt32(bytes, 0);
                }
                while (value >= limit);
                return (int)(value % (uint)max);
            }
        }
    }
}

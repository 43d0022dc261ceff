using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using RenreLin.Models.Source.Pro;
using System.Runtime.Caching;

namespace RenreLin.Helpers
{
    // This file is used in the Incoming Record expression syntax, so don't disable the public static functions below!
    /// <summary>
    /// StringExtensions is a helper function that was written to support string Extentions to map to Active Directory user's Values.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// OneOf compare the current string to the values in the string
        /// </summary>
        /// <param name="str">a string we want to compare</param>
        /// <param name="values">is set of comma separated string values</param>
        /// <returns>bool if the string is found</returns>
        public static bool OneOf(this string str, string values)
        {
            // OneOf('B','A,B,C,D') => true
            // OneOf('D','A,B,C,D') => true

            if (string.IsNullOrWhiteSpace(str)) { return false; }

            // Matching is exact and case-sensitive, and spaces around items are kept, so "A, B"
            // holds " B" and not "B".
            return values.Split(',').Contains(str);
        }

        /// <summary>
        /// NotOneOf compare the current string to the values in the string
        /// </summary>
        /// <param name="str">a string we want to compare</param>
        /// <param name="values">is set of comma separated string values</param>
        /// <returns>bool if the string is found</returns>
        public static bool NotOneOf(this string str, string values)
        {
            // NotOneOf('B','A,B,C,D') => false
            // NotOneOf('D','A,B,C,D') => false

            if (string.IsNullOrWhiteSpace(str)) { return true; }

            // Blank input is handled before this call, so NotOneOf returns true for it while OneOf
            // returns false.
            return !OneOf(str, values);
        }
        
        /// <summary>
        /// RemoveDiacritics - removes all Diacritics signs from a name field
        /// </summary>
        /// <param name="text">a string we want to clean its signes</param>
        /// <returns>a string without Diacritics signs</returns>
        public static string RemoveDiacritics(this string text)
        {
            /*
               RemoveDiacritics('Dvořák') => 'Dvorak'
             */

            if (string.IsNullOrWhiteSpace(text))
            {
                return text;
            }

            try
            {
                // Characters the ISO-8859-8 code page cannot hold are replaced with a fallback
                // character by the encoder, and accented Latin letters may come out as their base
                // letter.
                byte[] bytes = Encoding.GetEncoding("ISO-8859-8").GetBytes(text);
                // The bytes are read back with the same code page, so Hebrew letters are kept.
                text = Encoding.GetEncoding("ISO-8859-8").GetString(bytes);
                return text;
            }
            catch (Exception ex)
            {
                return text;
            }
        }

        /// <summary>
        /// RemoveWhiteSpace - removes all Whitespaces from name field
        /// </summary>
        /// <param name="text">a string we want to clean its Whitespaces</param>
        /// <returns>a string without Whitespaces</returns>
        public static string RemoveWhiteSpace(this string text)
        {
            /*
               RemoveWhiteSpace('Dvorak IT Ltd') => 'DvorakITLtd'
             */

            if (string.IsNullOrWhiteSpace(text))
            {
                return text;
            }

            try
            {
                // Only the plain space is removed; tabs and other whitespace stay.
                text = text.Replace(" ", "");
                return text;
            }
            catch (Exception ex)
            {
                return text;
            }
        }

        /// <summary>
        /// RemoveSpecialCharacters - removes all Hyphens/Dots/Quotes/etc from the name field
        /// </summary>
        /// <param name="text">a string we want to clean its Hyphens/Dots/Quotes/etc</param>
        /// <returns>a string without Hyphens/Dots/Quotes/etc</returns>
        public static string RemoveSpecialCharacters(this string text)
        {
            /*
               RemoveSpecialCharacters('O'Neill') => 'ONeill'
             */

            if (string.IsNullOrWhiteSpace(text))
            {
                return text;
            }

            try
            {
                // Anything that is not an ASCII letter, digit or space is removed. The second
                // branch drops an "s" that follows a quote, so "O'Neill's" gives "ONeill".
                // Accented letters are removed here as well.
                text = Regex.Replace(text, @"(?:[^a-zA-Z0-9 ]|(?<=['""])s)", string.Empty);
                return text;
            }
            catch (Exception ex)
            {
                return text;
            }
        }

        /// <summary>
        /// RemoveWhiteSpaceSpecialCharactersDiacritics - removes all special char that can pose as an issue in a csv format, passwords, extentions, etc.
        /// </summary>
        /// <param name="text">a string we want to clean from problematic characters</param>
        /// <returns>a string without problematic characters to be used to output data to file as well</returns>
        public static string RemoveWhiteSpaceSpecialCharactersDiacritics(this string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return text;
            }

            try
            {
                // Order matters: diacritics go first so that letters mapped to ASCII survive the
                // special-character filter, which would otherwise delete them.
                return text.RemoveDiacritics().RemoveWhiteSpace().RemoveSpecialCharacters();
            }
            catch (Exception ex)
            {
                return text;
            }
        }

        /// <summary>
        /// ToTitleCase is from Globalization CultureInfo toTitleCase function
        /// </summary>
        /// <param name="text">a string we want to beautify to start with upper case</param>
        /// <returns>a string beautifies (e.g. Upper First Letter or Word)</returns>
        public static string ToTitleCase(this string text)
        {
            /*
               ToTitleCase('james kirk') => 'James Kirk'
             */

            if (string.IsNullOrWhiteSpace(text))
            {
                return text;
            }

            try
            {
                // A fixed en-US culture gives the same casing whatever culture the server runs
                // under.
                TextInfo textInfo = new CultureInfo("en-US", false).TextInfo;
                // Lowering first is required because ToTitleCase leaves words that are all
                // capitals unchanged, so "JAMES" would stay "JAMES".
                text = textInfo.ToTitleCase(text.ToLower());
                return text;
            }
            catch (Exception ex)
            {
                return text;
            }
        }

        /// <summary>
        /// GetCodeDescription looks up a code of the given code table in the cached code tables
        /// and returns its description.
        /// </summary>
        /// <param name="text">the code we want the description of</param>
        /// <param name="codeTable">the code table type to search in</param>
        /// <returns>the description of the code, or the input text when it is not found</returns>
        public static string GetCodeDescription(this string text, string codeTable)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return text;
            }

            try
            {
                // The list is read from the process-wide cache under "CodeTables". When that entry
                // is missing, is empty or has another type, the input text comes back.
                List<CodeTable> codeTableItems = (List<CodeTable>)MemoryCache.Default["CodeTables"];

                // try to find the code by type and code text itself
                if ((codeTableItems != null) && (codeTableItems.Count > 0))
                {
                    // When no entry matches, FirstOrDefault gives null and reading Description
                    // throws; the catch then returns the input text. Type and Code are compared
                    // exactly, including case.
                    return codeTableItems.Where(x => (x.Type == codeTable) && (x.Code == text)).FirstOrDefault().Description;
                }

                return text;
            }
            catch (Exception ex)
            {
                return text;
            }
        }

        /// <summary>
        /// ConvertSpecialCharsToAscii makes sure to convert special chars to ASCII
        /// </summary>
        /// <param name="text">a string we want to convert to its ASCII</param>
        /// <returns>a string with special chars converted to ASCII</returns>
        public static string ConvertSpecialCharsToAscii(string text)
        {
            /*
               ConvertSpecialCharsToAscii('(') => '\28'
             */
            if (string.IsNullOrWhiteSpace(text))
            {
                return text;
            }

            // The backslash has to be escaped first; done later, it would double the backslashes
            // that the other replacements add. Each character becomes "\" and two hex digits, as
            // in "(" → "\28". Characters outside this list pass through.
            return text.Replace("\\", "\\5c")
                       .Replace("*", "\\2a")
                       .Replace("(", "\\28")
                       .Replace(")", "\\29")
                       .Replace("/", "\\2f")
                       .Replace("[", "\\5b")
                       .Replace("]", "\\5d")
                       .Replace(":", "\\3a")
                       .Replace(";", "\\3b")
                       .Replace("|", "\\7c")
                       .Replace("=", "\\3d")
                       .Replace(",", "\\2c")
                       .Replace("+", "\\2b")
                       .Replace("?", "\\3f")
                       .Replace("<", "\\3c")
                       .Replace(">", "\\3e")
                       .Replace("\"", "\\22");
        }

        /// <summary>
        /// FirstChars is taking the first x Chars return the new string
        /// (e.g.useful for writing Country as ISO3 into ISO2 as well).
        /// </summary>
        /// <param name="input">input is string we want to set its first chars</param>
        /// <param name="count">count is numeric value how many chars we want from the Left</param>
        /// <returns>a string with the first chars we want from the input (e.g. ISO2 instead of ISO3)</returns>
        public static string FirstChars(this string input, int count)
        {
            /*
               FirstChars('ISRAEL', 2) => 'IS'
             */

            if (string.IsNullOrWhiteSpace(input))
            {
                return string.Empty;
            }

            // Math.Min allows a count longer than the input. A negative count throws.
            return input.Substring(0, Math.Min(input.Length, count));
        }

        /// <summary>
        /// LastChars is taking the last x Chars return the new string
        /// (e.g.useful for writing just the year out of the full hiring date).
        /// </summary>
        /// <param name="input">input is string we want to ask for its last chars</param>
        /// <param name="count">count is numeric value how many chars we want from the right</param>
        /// <returns>a string with the luast chars we want from the imput (e.g. last two digitis of year)</returns>
        public static string LastChars(this string input, int count)
        {
            /*
               LastChars('ISRAEL', 2) => 'EL'
             */

            if (string.IsNullOrWhiteSpace(input))
            {
                return string.Empty;
            }

            // With count larger than the length, the start is 0 and the whole input comes back, as
            // in LastChars("ab", 5) → "ab". A negative count throws.
            return input.Substring(Math.Max(input.Length - count, 0), Math.Min(count, input.Length));
        }

        /// <summary>
        /// FirstWord is taking the first word Chars return the new string
        /// (e.g.useful for first name only, or inisials only).
        /// </summary>
        /// <param name="input">input is string we want to ask for its first first word</param>
        /// <param name="minLength">minLength is minimum value of characters needed to stop the check</param>
        /// <param name="withSpace">withSpace is bool weater we want to separate by space or not</param>
        /// <returns>a string with the first word or x with space or without</returns>
        public static string FirstWord(this string input, int minLength = 0, bool withSpace = false)
        {
            /*
               FirstWord('James T Kirk', 4, withSpace: true) => 'James'
               FirstWord('James T Kirk', 10, withSpace: true) => 'James T Kirk'
               FirstWord('James T Kirk', 10) => 'JamesTKirk'
               FirstWord('James', 5) => 'James'
               FirstWord('James', 4) => 'James'
               FirstWord('James') => 'James'
               FirstWord('A J') => 'A'
               FirstWord('A J', withSpace: true) => 'A'
               FirstWord(null) => ''
             */

            if (string.IsNullOrWhiteSpace(input))
            {
                return string.Empty;
            }

            // Only spaces separate words. Tabs stay inside a word, and runs of spaces count as one
            // separator.
            string[] nameParts = input.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (nameParts.Length == 0)
            {
                return string.Empty;
            }

            string writeName = nameParts[0];

            // Check more than just the first one
            for (int i = 1; i < nameParts.Length; i++)
            {
                // Words are added only until the text is longer than minLength, so the result can
                // go past it. With minLength 4, "James" (5) stops at once.
                if (writeName.Length > minLength)
                {
                    break; // We found a result big enough just stop here
                }

                if (!withSpace)
                {
                    writeName = writeName + nameParts[i];
                }
                else
                {
                    writeName = writeName + " " + nameParts[i];
                }
            }

            return writeName;
        }

        /// <summary>
        /// LastWord is taking the last word Chars return the new string
        /// (e.g.useful for Last name only, or inisials only).
        /// </summary>
        /// <param name="input">input is string we want to ask for its last last word</param>
        /// <param name="minLength">minLength is minimum value of characters needed to stop the check</param>
        /// <param name="withSpace">withSpace is bool weater we want to separate by space or not</param>
        /// <returns>a string with the last word or x with space or without</returns>
        public static string LastWord(this string input, int minLength = 0, bool withSpace = false)
        {
            /*
               LastWord('James T Kirk', 4, withSpace: true) => 'T Kirk'
               LastWord('James T Kirk', 10, withSpace: true) => 'James T Kirk'
               LastWord('James T Kirk', 10) => 'JamesTKirk'
               LastWord('James', 5) => 'James'
               LastWord('James', 4) => 'James'
               LastWord('James') => 'James'
               LastWord('A J') => 'J'
               LastWord('A J', withSpace: true) => 'J'
               LastWord(null) => ''
             */

            if (string.IsNullOrWhiteSpace(input))
            {
                return string.Empty;
            }

            string[] nameParts = input.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (nameParts.Length == 0)
            {
                return string.Empty;
            }

            string writeName = nameParts[nameParts.Length - 1];

            // Check more than just the last one
            for (int i = nameParts.Length - 2; i >= 0; i--)
            {
                // Words are added from the end toward the front, until the text is longer than
                // minLength. With minLength 4, "Kirk" (4) is not enough and "T" is added, giving
                // "T Kirk".
                if (writeName.Length > minLength)
                {
                    break; // We found a result big enough just stop here
                }

                if (!withSpace)
                {
                    writeName = nameParts[i] + writeName;
                }
                else
                {
                    writeName = nameParts[i] + " " + writeName;
                }
            }

            return writeName;
        }

        /// <summary>
        /// Converts an international calling code (e.g. "+972") to an ISO3 country code.
        /// </summary>
        /// <param name="callingCode">a calling code, with or without a leading '+'</param>
        /// <returns>the ISO3 country code, or "Invalid" when it could not be translated</returns>
        public static string CountryCallingCodeToIso3(this string callingCode)
        {
            if (string.IsNullOrWhiteSpace(callingCode))
                return "Invalid";

            try
            {
                // Normalize: remove spaces and leading '+'
                string normalized = callingCode.Trim();
                if (normalized.StartsWith("+")) normalized = normalized.Substring(1);

                // Remove any accidental non‑digit chars (e.g. "+1 246" -> "1246")
                normalized = new string(normalized.Where(char.IsDigit).ToArray());
                if (string.IsNullOrEmpty(normalized)) return "Invalid";

                // Canonical offline map: Root/Dial => Cca3 (ISO 3166‑1 alpha-3)
                var callingCodes = new Dictionary<string, string>(StringComparer.Ordinal)
                {
                    { "1", "USA" }, // 1 - United States
                    { "7", "RUS" }, // 7 - Russia
                    { "20", "EGY" }, // 20 - Egypt
                    { "27", "ZAF" }, // 27 - South Africa
                    { "211", "SSD" }, // 211 - South Sudan
                    { "212", "MAR" }, // 212 - Morocco
                    { "213", "DZA" }, // 213 - Algeria
                    { "216", "TUN" }, // 216 - Tunisia
                    { "218", "LBY" }, // 218 - Libya
                    { "220", "GMB" }, // 220 - Gambia
                    { "221", "SEN" }, // 221 - Senegal
                    { "222", "MRT" }, // 222 - Mauritania
                    { "223", "MLI" }, // 223 - Mali
                    { "224", "GIN" }, // 224 - Guinea
                    { "225", "CIV" }, // 225 - Côte d'Ivoire
                    { "226", "BFA" }, // 226 - Burkina Faso
                    { "227", "NER" }, // 227 - Niger
                    { "228", "TGO" }, // 228 - Togo
                    { "229", "BEN" }, // 229 - Benin
                    { "230", "MUS" }, // 230 - Mauritius
                    { "231", "LBR" }, // 231 - Liberia
                    { "232", "SLE" }, // 232 - Sierra Leone
                    { "233", "GHA" }, // 233 - Ghana
                    { "234", "NGA" }, // 234 - Nigeria
                    { "235", "TCD" }, // 235 - Chad
                    { "236", "CAF" }, // 236 - Central African Republic
                    { "237", "CMR" }, // 237 - Cameroon
                    { "238", "CPV" }, // 238 - Cabo Verde
                    { "239", "STP" }, // 239 - São Tomé and Príncipe
                    { "240", "GNQ" }, // 240 - Equatorial Guinea
                    { "241", "GAB" }, // 241 - Gabon
                    { "242", "COG" }, // 242 - Republic of the Congo
                    { "243", "COD" }, // 243 - Democratic Republic of the Congo
                    { "244", "AGO" }, // 244 - Angola
                    { "245", "GNB" }, // 245 - Guinea-Bissau
                    { "246", "IOT" }, // 246 - British Indian Ocean Territory
                    { "247", "SHN" }, // 247 - Saint Helena, Ascension and Tristan da Cunha
                    { "248", "SYC" }, // 248 - Seychelles
                    { "249", "SDN" }, // 249 - Sudan
                    { "250", "RWA" }, // 250 - Rwanda
                    { "251", "ETH" }, // 251 - Ethiopia
                    { "252", "SOM" }, // 252 - Somalia
                    { "253", "DJI" }, // 253 - Djibouti
                    { "254", "KEN" }, // 254 - Kenya
                    { "255", "TZA" }, // 255 - Tanzania
                    { "256", "UGA" }, // 256 - Uganda
                    { "257", "BDI" }, // 257 - Burundi
                    { "258", "MOZ" }, // 258 - Mozambique
                    { "260", "ZMB" }, // 260 - Zambia
                    { "261", "MDG" }, // 261 - Madagascar
                    { "262", "REU" }, // 262 - Réunion
                    { "263", "ZWE" }, // 263 - Zimbabwe
                    { "264", "NAM" }, // 264 - Namibia
                    { "265", "MWI" }, // 265 - Malawi
                    { "266", "LSO" }, // 266 - Lesotho
                    { "267", "BWA" }, // 267 - Botswana
                    { "268", "SWZ" }, // 268 - Eswatini
                    { "269", "COM" }, // 269 - Comoros
                    { "290", "SHN" }, // 290 - Saint Helena, Ascension and Tristan da Cunha
                    { "291", "ERI" }, // 291 - Eritrea
                    { "297", "ABW" }, // 297 - Aruba
                    { "298", "FRO" }, // 298 - Faroe Islands
                    { "299", "GRL" }, // 299 - Greenland
                    { "30", "GRC" }, // 30 - Greece
                    { "31", "NLD" }, // 31 - Netherlands
                    { "32", "BEL" }, // 32 - Belgium
                    { "33", "FRA" }, // 33 - France
                    { "34", "ESP" }, // 34 - Spain
                    { "36", "HUN" }, // 36 - Hungary
                    { "39", "ITA" }, // 39 - Italy
                    { "40", "ROU" }, // 40 - Romania
                    { "41", "CHE" }, // 41 - Switzerland
                    { "43", "AUT" }, // 43 - Austria
                    { "44", "GBR" }, // 44 - United Kingdom
                    { "45", "DNK" }, // 45 - Denmark
                    { "46", "SWE" }, // 46 - Sweden
                    { "47", "NOR" }, // 47 - Norway
                    { "48", "POL" }, // 48 - Poland
                    { "49", "DEU" }, // 49 - Germany
                    { "350", "GIB" }, // 350 - Gibraltar
                    { "351", "PRT" }, // 351 - Portugal
                    { "352", "LUX" }, // 352 - Luxembourg
                    { "353", "IRL" }, // 353 - Ireland
                    { "354", "ISL" }, // 354 - Iceland
                    { "355", "ALB" }, // 355 - Albania
                    { "356", "MLT" }, // 356 - Malta
                    { "357", "CYP" }, // 357 - Cyprus
                    { "358", "FIN" }, // 358 - Finland
                    { "359", "BGR" }, // 359 - Bulgaria
                    { "370", "LTU" }, // 370 - Lithuania
                    { "371", "LVA" }, // 371 - Latvia
                    { "372", "EST" }, // 372 - Estonia
                    { "373", "MDA" }, // 373 - Moldova
                    { "374", "ARM" }, // 374 - Armenia
                    { "375", "BLR" }, // 375 - Belarus
                    { "376", "AND" }, // 376 - Andorra
                    { "377", "MCO" }, // 377 - Monaco
                    { "378", "SMR" }, // 378 - San Marino
                    { "380", "UKR" }, // 380 - Ukraine
                    { "381", "SRB" }, // 381 - Serbia
                    { "382", "MNE" }, // 382 - Montenegro
                    { "385", "HRV" }, // 385 - Croatia
                    { "386", "SVN" }, // 386 - Slovenia
                    { "387", "BIH" }, // 387 - Bosnia and Herzegovina
                    { "389", "MKD" }, // 389 - North Macedonia
                    { "420", "CZE" }, // 420 - Czechia
                    { "421", "SVK" }, // 421 - Slovakia
                    { "423", "LIE" }, // 423 - Liechtenstein
                    { "51", "PER" }, // 51 - Peru
                    { "52", "MEX" }, // 52 - Mexico
                    { "53", "CUB" }, // 53 - Cuba
                    { "54", "ARG" }, // 54 - Argentina
                    { "55", "BRA" }, // 55 - Brazil
                    { "56", "CHL" }, // 56 - Chile
                    { "57", "COL" }, // 57 - Colombia
                    { "58", "VEN" }, // 58 - Venezuela
                    { "500", "FLK" }, // 500 - Falkland Islands (Malvinas)
                    { "501", "BLZ" }, // 501 - Belize
                    { "502", "GTM" }, // 502 - Guatemala
                    { "503", "SLV" }, // 503 - El Salvador
                    { "504", "HND" }, // 504 - Honduras
                    { "505", "NIC" }, // 505 - Nicaragua
                    { "506", "CRI" }, // 506 - Costa Rica
                    { "507", "PAN" }, // 507 - Panama
                    { "508", "SPM" }, // 508 - Saint Pierre and Miquelon
                    { "509", "HTI" }, // 509 - Haiti
                    { "590", "GLP" }, // 590 - Guadeloupe
                    { "591", "BOL" }, // 591 - Bolivia (Plurinational State of)
                    { "592", "GUY" }, // 592 - Guyana
                    { "593", "ECU" }, // 593 - Ecuador
                    { "594", "GUF" }, // 594 - French Guiana
                    { "595", "PRY" }, // 595 - Paraguay
                    { "596", "MTQ" }, // 596 - Martinique
                    { "597", "SUR" }, // 597 - Suriname
                    { "598", "URY" }, // 598 - Uruguay
                    { "599", "CUW" }, // 599 - Curaçao
                    { "60", "MYS" }, // 60 - Malaysia
                    { "61", "AUS" }, // 61 - Australia
                    { "62", "IDN" }, // 62 - Indonesia
                    { "63", "PHL" }, // 63 - Philippines
                    { "64", "NZL" }, // 64 - New Zealand
                    { "65", "SGP" }, // 65 - Singapore
                    { "66", "THA" }, // 66 - Thailand
                    { "673", "BRN" }, // 673 - Brunei Darussalam
                    { "674", "NRU" }, // 674 - Nauru
                    { "675", "PNG" }, // 675 - Papua New Guinea
                    { "676", "TON" }, // 676 - Tonga
                    { "677", "SLB" }, // 677 - Solomon Islands
                    { "678", "VUT" }, // 678 - Vanuatu
                    { "679", "FJI" }, // 679 - Fiji
                    { "680", "PLW" }, // 680 - Palau
                    { "681", "WLF" }, // 681 - Wallis and Futuna
                    { "682", "COK" }, // 682 - Cook Islands
                    { "683", "NIU" }, // 683 - Niue
                    { "685", "WSM" }, // 685 - Samoa
                    { "686", "KIR" }, // 686 - Kiribati
                    { "687", "NCL" }, // 687 - New Caledonia
                    { "688", "TUV" }, // 688 - Tuvalu
                    { "689", "PYF" }, // 689 - French Polynesia
                    { "690", "TKL" }, // 690 - Tokelau
                    { "691", "FSM" }, // 691 - Micronesia (Federated States of)
                    { "692", "MHL" }, // 692 - Marshall Islands
                    { "81", "JPN" }, // 81 - Japan
                    { "82", "KOR" }, // 82 - South Korea
                    { "84", "VNM" }, // 84 - Vietnam
                    { "86", "CHN" }, // 86 - China
                    { "852", "HKG" }, // 852 - Hong Kong
                    { "853", "MAC" }, // 853 - Macau
                    { "855", "KHM" }, // 855 - Cambodia
                    { "856", "LAO" }, // 856 - Laos
                    { "880", "BGD" }, // 880 - Bangladesh
                    { "886", "TWN" }, // 886 - Taiwan
                    { "850", "PRK" }, // 850 - North Korea
                    { "90", "TUR" }, // 90 - Türkiye
                    { "91", "IND" }, // 91 - India
                    { "92", "PAK" }, // 92 - Pakistan
                    { "93", "AFG" }, // 93 - Afghanistan
                    { "94", "LKA" }, // 94 - Sri Lanka
                    { "95", "MMR" }, // 95 - Myanmar
                    { "98", "IRN" }, // 98 - Iran (Islamic Republic of)
                    { "960", "MDV" }, // 960 - Maldives
                    { "961", "LBN" }, // 961 - Lebanon
                    { "962", "JOR" }, // 962 - Jordan
                    { "963", "SYR" }, // 963 - Syria
                    { "964", "IRQ" }, // 964 - Iraq
                    { "965", "KWT" }, // 965 - Kuwait
                    { "966", "SAU" }, // 966 - Saudi Arabia
                    { "967", "YEM" }, // 967 - Yemen
                    { "968", "OMN" }, // 968 - Oman
                    { "971", "ARE" }, // 971 - United Arab Emirates
                    { "972", "ISR" }, // 972 - Israel
                    { "973", "BHR" }, // 973 - Bahrain
                    { "974", "QAT" }, // 974 - Qatar
                    { "975", "BTN" }, // 975 - Bhutan
                    { "976", "MNG" }, // 976 - Mongolia
                    { "977", "NPL" }, // 977 - Nepal
                    { "970", "PSE" }, // 970 - Palestine, State of
                    { "992", "TJK" }, // 992 - Tajikistan
                    { "993", "TKM" }, // 993 - Turkmenistan
                    { "994", "AZE" }, // 994 - Azerbaijan
                    { "995", "GEO" }, // 995 - Georgia
                    { "996", "KGZ" }, // 996 - Kyrgyzstan
                    { "998", "UZB" }, // 998 - Uzbekistan
                };
                   
                // Now find the exact number!
                if (callingCodes.TryGetValue(normalized, out var cca3))
                {
                    return cca3;
                }

                // ...or since some administrations use longer national numbers (e.g., +1 246-555-…, +44 7400-…, etc.)
                // Try progressively shorter prefixes (3 → 1) to find the best match.
                for (int len = Math.Min(3, normalized.Length); len >= 1; len--)
                {
                    string prefix = normalized.Substring(0, len);
                    if (callingCodes.TryGetValue(prefix, out cca3))
                    {
                        return cca3;
                    }
                }

                return "Invalid"; // Could not translate!
            }
            catch
            {
                return "Invalid"; // Could not translate!
            }
        }

        /// <summary>
        /// The number after the calling code of a telephone number stored with its country: after the
        /// first space of "+44 20 7946 0000", or, with no space, after the shortest prefix that is a
        /// known calling code ("+442079460000" gives "2079460000"). No known prefix keeps the whole number.
        /// </summary>
        public static string WithoutCallingCode(this string number)
        {
            int numberStart = number.IndexOf(' ') + 1;
            if (numberStart == 0)
            {
                numberStart = Enumerable.Range(2, 3).FirstOrDefault(length => number.FirstChars(length).CountryCallingCodeToIso3() != "Invalid");
            }
            return number.Substring(numberStart);
        }
    }
}

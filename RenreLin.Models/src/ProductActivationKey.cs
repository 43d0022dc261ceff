/*
 * Holds a license's company, license and activation dates and minimum version, and converts them
 * to and from an encrypted key string through CryptoService. Generate, or GenerateEval after
 * filling evaluation values, joins the values into one string and encrypts it into Key; UnpackV2
 * decrypts such a key and reads the values back by position, while UnpackV1 reads the V1 layout,
 * whose parts are encrypted separately, and derives the dates it lacks. GetVersion tells the two
 * layouts apart so the caller can pick the unpack method. IsActive and the day counts compare
 * stored dates with the current local time.
 */
using System;
using System.Globalization;

namespace RenreLin.Models
{
    public class ProductActivationKey
    {
        public string Company { get; set; }
        /// <summary>
        /// Each Encrypted property encrypts on every read; the date ones use "MMM-dd-yyyy" under
        /// the current culture, a different layout from the one Generate packs into Key.
        /// </summary>
        public string CompanyEncrypted
        {
            get
            {
                return CryptoService.Encrypt(this.Company);
            }
        }

        public DateTime LicenseStartDate { get; set; }
        public string LicenseStartDateEncrypted
        {
            get
            {
                return CryptoService.Encrypt(this.LicenseStartDate.ToString("MMM-dd-yyyy"));
            }
        }

        public DateTime LicenseEndDate { get; set; }
        public string LicenseEndDateEncrypted
        {
            get
            {
                return CryptoService.Encrypt(this.LicenseEndDate.ToString("MMM-dd-yyyy"));
            }
        }

        /// <summary>
        /// Whole days since LicenseStartDate, rounded down and never negative: 2.7 days gives 2,
        /// and a start still in the future gives 0.
        /// </summary>
        public int DaysFromLicenseStartDate
        {
            get
            {
                var diffInTime = DateTime.Now - LicenseStartDate;
                var ceiling = diffInTime.TotalDays;
                if (ceiling < 0)
                {
                    return 0;
                }

                double floor = Math.Floor(ceiling);
                return (int)floor;
            }
        }

        /// <summary>
        /// Whole days left until LicenseEndDate, rounded down and clamped at 0, so 0.9 days left
        /// already reports 0, the same value an expired license gives; IsActive tells the two
        /// apart.
        /// </summary>
        public int DaysToLicenseEndDate
        {
            get
            {
                var diffInTime = LicenseEndDate - DateTime.Now;
                var ceiling = diffInTime.TotalDays;
                if (ceiling < 0)
                {
                    return 0;
                }

                double floor = Math.Floor(ceiling);
                return (int)floor;
            }
        }

        public DateTime ActivationStartDate { get; set; }
        public string ActivationStartDateEncrypted
        {
            get
            {
                return CryptoService.Encrypt(this.ActivationStartDate.ToString("MMM-dd-yyyy"));
            }
        }

        public DateTime ActivationEndDate { get; set; }
        public string ActivationEndDateEncrypted
        {
            get
            {
                return CryptoService.Encrypt(this.ActivationEndDate.ToString("MMM-dd-yyyy"));
            }
        }

        public DateTime IssuedDate { get; set; }
        public string IssuedDateEncrypted
        {
            get
            {
                return CryptoService.Encrypt(this.IssuedDate.ToString("MMM-dd-yyyy"));
            }
        }

        public string MinVersion { get; set; }

        public string MinVersionEncrypted
        {
            get
            {
                return CryptoService.Encrypt(this.MinVersion);
            }
        }

        private string key;
        public string Key
        {
            get
            {
                return this.key;
            }
            set
            {
                this.key = value;
            }
        }

        /// <summary>
        /// Only the license end is compared with the current local time; the start date and the
        /// activation window play no part.
        /// </summary>
        public bool IsActive
        {
            get
            {
                return this.LicenseEndDate > DateTime.Now;
            }
        }

        public ProductActivationKey()
        {
        }

        /// <summary>
        /// Joins seven values with '|' in the order company, license end, current date, minimum
        /// version, license start, activation start, activation end, then encrypts the whole into
        /// Key. UnpackV2 reads the same positions, the third becoming IssuedDate, so both must
        /// change together.
        /// </summary>
        public void Generate()
        {
            var enUsFormat = new CultureInfo("en-US").DateTimeFormat;
            // Dates use the en-US short date pattern, month first and without time of day, which
            // the invariant-culture parse in UnpackV2 reads back in the same order. Company and
            // MinVersion must not contain '|', or every later slot shifts when unpacked.
            var comp = this.Company + "|" + this.LicenseEndDate.ToString("d", enUsFormat) + "|" + DateTime.Now.ToString("d", enUsFormat)
                + "|" + this.MinVersion + "|" + this.LicenseStartDate.ToString("d", enUsFormat) + "|" + this.ActivationStartDate.ToString("d", enUsFormat) + "|" + this.ActivationEndDate.ToString("d", enUsFormat);

            this.Key = CryptoService.Encrypt(comp);
        }

        /// <summary>
        /// Sets up an evaluation license running the given number of days from today, with an
        /// activation window ending one day after today, then generates Key. It always returns
        /// true; a null minVersion throws before Generate runs.
        /// </summary>
        public bool GenerateEval(int days, Version minVersion)
        {
            this.Company = "Evaluation";
            this.LicenseStartDate = DateTime.Today;
            this.LicenseEndDate = DateTime.Today.AddDays(days);
            this.ActivationStartDate = DateTime.Today;
            this.ActivationEndDate = DateTime.Today.AddDays(1);
            this.MinVersion = minVersion.ToString();
            this.Generate();

            return true;
        }

        /// <summary>
        /// Splits the decrypted key on '|'; fewer than seven parts is rejected and extra parts are
        /// ignored. Any failure inside, including the empty-key check, a null decrypt result or an
        /// unparsable date, ends as the one ApplicationException from the catch. Key is assigned
        /// first and fields are set one by one, so a failure can leave Key and earlier fields
        /// already changed.
        /// </summary>
        public void UnpackV2(string keyEncrypted)
        {
            try
            { 
            if (string.IsNullOrEmpty(keyEncrypted))
            {
                throw new System.Exception("The product activation key is missing.");
            }

            this.Key = keyEncrypted;
            string unpackedKey = CryptoService.Decrypt(keyEncrypted);
            if (unpackedKey == null)
            {
                throw new System.ApplicationException("This product activation key is not valid.\n\nPlease contact Product Support (support@licensing.example) and request a new product activation key.");
            }

            var arr = unpackedKey.Split(new[] { "|" }, StringSplitOptions.None);
            if (arr.Length < 7)
            {
                throw new System.ApplicationException("This product activation key is not valid.\n\nPlease contact Product Support (support@licensing.example) and request a new product activation key.");
            }

            this.Company = arr[0];
            this.LicenseEndDate = DateTime.Parse(arr[1], CultureInfo.InvariantCulture);
            this.IssuedDate = DateTime.Parse(arr[2], CultureInfo.InvariantCulture);
            this.MinVersion = arr[3];
            this.LicenseStartDate = DateTime.Parse(arr[4], CultureInfo.InvariantCulture);
            this.ActivationStartDate = DateTime.Parse(arr[5], CultureInfo.InvariantCulture);
            this.ActivationEndDate = DateTime.Parse(arr[6], CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                throw new System.ApplicationException("This product activation key is not a valid.\n\nPlease contact Product Support (support@licensing.example) and request a new product activation key.");
            }
        }

        /// <summary>
        /// Reads four separately encrypted parts, company, license end, issued date and minimum
        /// version, joined by a fixed separator. With no catch, decrypt and date parse errors reach
        /// the caller unchanged; start and activation dates are absent from this layout and are
        /// derived below.
        /// </summary>
        public void UnpackV1(string keyEncrypted)
        {
            if (string.IsNullOrEmpty(keyEncrypted))
            {
                throw new System.Exception("The product activation key is missing.");
            }

            this.Key = keyEncrypted;
            var arr = keyEncrypted.Split(new[] { "+i6@d/PJx8" }, StringSplitOptions.None);
            if (arr.Length < 4)
            {
                throw new System.ApplicationException("This product activation key is not a valid.\n\nPlease contact Product Support (support@licensing.example) and request a new product activation key.");
            }

            this.Company = CryptoService.Decrypt(arr[0]);
            this.LicenseEndDate = DateTime.Parse(CryptoService.Decrypt(arr[1]), CultureInfo.InvariantCulture);
            this.IssuedDate = DateTime.Parse(CryptoService.Decrypt(arr[2]), CultureInfo.InvariantCulture);
            this.MinVersion = CryptoService.Decrypt(arr[3]);

            //simulate start date
            if (this.LicenseEndDate > DateTime.Now)
            {
                // A license still running gets a start one year before its end; an expired one
                // gets start equal to end.
                this.LicenseStartDate = this.LicenseEndDate.AddYears(-1);
            }
            else
            {
                this.LicenseStartDate = this.LicenseEndDate;
            }

            //activation key v1 has no activation date, simulate by using the license start date
            this.ActivationStartDate = this.LicenseStartDate;
            //activation key v1 has no activation end date, simulate by using the license start date plus 7 days to give some grace for using v2 app that has a small app date window
            this.ActivationEndDate = this.LicenseStartDate.AddDays(7);
        }

        /// <summary>
        /// Keys containing the V1 separator are version 1; everything else, including keys UnpackV2
        /// would reject, counts as version 2, and a null key throws.
        /// </summary>
        public int GetVersion(string keyEncrypted)
        {
            if (keyEncrypted.Contains("+i6@d/PJx8"))
            {
                return 1;
            }
            return 2;
        }
    }
}

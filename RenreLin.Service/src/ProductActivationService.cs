using System;
using System.IO;
using RenreLin.Models;
using RenreLin.Store;

namespace RenreLin.Service
{
    /// <summary>
    /// Creates a one-time trial licence when no licence exists and the evaluation marker file is
    /// present.
    /// </summary>
    public class ProductActivationService
    {
        /// <summary>
        /// Returns 0 when nothing was done, 1 when a trial key was created and 99 on a file or
        /// store error.
        /// </summary>
        public int CheckEvalActivationKey(Version version)
        {
            ProductActivationKey productActivationKey = ProductActivationStore.GetProductActivationKey();

            // for licensed installs
            if (productActivationKey != null)
                return 0; //license exists do nothing

            bool evalExists = false;

            try
            {
                evalExists = File.Exists(Models.DataFolder.Combine("evaluation.txt"));
            }
            catch (Exception)
            {
                return 99; //error
            }

            // app is installed and the eval file exists
            if (productActivationKey == null && evalExists) 
            {
                var evalKey = new ProductActivationKey();
                // Creates a 15-unit trial key tied to the given version.
                evalKey.GenerateEval(15, version);

                try
                {
                    // create the eval license
                    if (ProductActivationStore.SetProductActivationKey(
                            evalKey.Company,
                            evalKey,
                            Version.Parse(evalKey.MinVersion)))
                    {
                        //remove the eval file since an eval key was created
                        File.Delete(Models.DataFolder.Combine("evaluation.txt"));
                        return 1; //eval key was created
                    }
                }
                catch (Exception)
                {
                    return 99; //error
                }
            }

            return 0; //do nothing
        }
    }
}

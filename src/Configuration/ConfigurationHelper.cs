using System.Collections.Generic;
using System.Configuration;
using System.Web;
using System.Web.Configuration;

namespace FenviTec.Common.Web.Configuration
{
    /// <summary>
    /// Encrypts and decrypts config section keys
    /// </summary>
    public static class ConfigurationHelper
    {

        /// <summary>
        /// Encrypts all sections of a Web.Config specified in a list using the specified provider
        /// </summary>
        /// <param name="sectionNames">List of sections to encrypt</param>
        /// <param name="provider">Provider name</param>
        /// <returns></returns>
        public static bool EncryptConfig(List<string> sectionNames, string provider)
        {
            // Every section is tried even after one fails, and the result is false if any one
            // failed; an empty list gives true.
            var retVal = true;
            foreach (string sectionName in sectionNames)
            {
                if (!EncryptSection(sectionName, provider))
                    retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Decrypts all sections of a Web.Config specified in a list
        /// </summary>
        /// <param name="sectionNames">List of sections to decrypt</param>
        /// <returns></returns>
        public static bool DecryptConfig(List<string> sectionNames)
        {
            var retVal = true;
            foreach (string sectionName in sectionNames)
            {
                if (!DecryptSection(sectionName))
                    retVal = false;
            }
            return retVal;
        }

        #region Private Methods

        private static bool EncryptSection(string sectionName, string provider)
        {
            // False is returned only for an empty name or provider; a section that is already
            // protected still counts as success.
            var retVal = false;

            if (!string.IsNullOrEmpty(sectionName) && !string.IsNullOrEmpty(provider))
            {
                //Open the Web.config file
                global::System.Configuration.Configuration configuration = WebConfigurationManager.OpenWebConfiguration(HttpContext.Current.Request.ApplicationPath);
                //Get the section
                ConfigurationSection section = configuration.GetSection(sectionName);
                //if it is not encrypted, encrypt it
                if (!section.SectionInformation.IsProtected)
                {
                    section.SectionInformation.ProtectSection(provider);
                    // ForceSave makes the Modified save mode write the section even though only
                    // its protection changed.
                    section.SectionInformation.ForceSave = true;
                    configuration.Save(ConfigurationSaveMode.Modified);
                }
                retVal = true;
            }
            return retVal;
        }

        private static bool DecryptSection(string sectionName)
        {
            var retVal = false;

            if (!string.IsNullOrEmpty(sectionName))
            {
                //Open the Web.config file
                global::System.Configuration.Configuration configuration = WebConfigurationManager.OpenWebConfiguration(HttpContext.Current.Request.ApplicationPath);
                //Get the section
                ConfigurationSection section = configuration.GetSection(sectionName);
                //if it is encrypted, decrypt it
                if (section.SectionInformation.IsProtected)
                {
                    // ForceSave is needed so that saving in Modified mode writes the now plain
                    // section back to the file.
                    section.SectionInformation.UnprotectSection(); section.SectionInformation.ForceSave = true;
                    configuration.Save(ConfigurationSaveMode.Modified);
                }
                retVal = true;
            }
            return retVal;
        }
        #endregion

    }
}

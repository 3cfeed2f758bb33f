using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace FenviTec.Common.Web
{
    /// <summary>
    /// Class for extracting data from a Uri,typcally designed for scraping information from a web page by
    /// using a html expression
    /// </summary>
    public class UriFetch
    {
        /// <summary>
        /// Reads the response in 8 KB chunks.
        /// </summary>
        private const int BufferSize = 8192;
        private const string RegExpHtmlTitle = @"<title>(?'title'.+?)</title>";
        private const string RegExpHtmlHref = "<a[^<]*href=\\\"([^\"]+)\\\"";
        private const string RegExpHtmlHrefTitles = "<a[^<]*href=\\\"([^\"]+)\\\"[^>]*>([^<]*)</a>";
        private string _errorMessage;
        
        /// <summary>
        /// Extracts the entire response from a specified page
        /// </summary>
        ///<param name="uri">Uri to get response from</param>
        /// <returns></returns>
        public string GetResponse(string uri)
        {
            var sb = new StringBuilder();
            var buf = new byte[BufferSize];

            // A decoder keeps a character that is split between two chunks.
            var decoder = Encoding.UTF8.GetDecoder();
            var chars = new char[Encoding.UTF8.GetMaxCharCount(BufferSize)];

            var request = (HttpWebRequest) WebRequest.Create(uri);
            HttpWebResponse response = null;

            try
            {
                response = (HttpWebResponse) request.GetResponse();
                Stream resStream = response.GetResponseStream();

                int count;
                do
                {
                    count = resStream.Read(buf, 0, buf.Length);
                    if (count != 0)
                    {
                        // The page is decoded as UTF-8, which reads ASCII pages unchanged.
                        sb.Append(chars, 0, decoder.GetChars(buf, 0, count, chars, 0));
                    }
                }
                while (count > 0);
            }
            catch (Exception ex)
            {
                // Any failure, from a request error to a bad read, is reported through
                // ErrorMessage and the method returns whatever was read so far, possibly empty.
                _errorMessage = string.Format("Error: {0}", ex.Message);
            }
            finally
            {
                // Closing the response also closes its stream and frees the connection.
                if (response != null)
                    response.Close();
            }
            return sb.ToString();
        }

        /// <summary>
        /// Extracts values form the specified url based on the supplied regular expression
        /// </summary>
        /// <param name="uri">Uri for extraction</param>
        /// <param name="regExpPattern">Regular Expression describing pattern to extract</param>
        /// <param name="regexOptions">Options to apply pattern matching</param>
        /// <param name="wantInitialMatch">Boolean that determines if the first group match is required.
        /// This is typically used when the regular epxression match first group is the whole match itself
        /// </param>
        /// <returns></returns>
        public ArrayList ExtractGroupings(string uri, string regExpPattern, RegexOptions regexOptions,
                                          bool wantInitialMatch)
        {
            var values = new ArrayList();
            // Group 0 is the whole match and is skipped unless asked for.
            var startInt = 1;

            if (wantInitialMatch)
                startInt = 0;

            var strSource = GetResponse(uri);

            if (!string.IsNullOrEmpty(strSource))
            {
                var objRegExp = new Regex(regExpPattern, regexOptions);

                MatchCollection objmatches = objRegExp.Matches(strSource);
                if (objmatches.Count > 0)
                {
                    foreach (Match objMatch in objmatches)
                    {
                        var h = new Hashtable();
                        //1st Property = match otherwise exception: key already exists for key 0
                        for (int i = startInt; i < objMatch.Groups.Count; i++)
                            h.Add(objRegExp.GroupNameFromNumber(i), objMatch.Groups[i]);
                        values.Add(h);
                    }
                }
                else _errorMessage = string.Format("No match found for expression {0} in response {1}", regExpPattern, strSource);
            }
            else _errorMessage = string.Format("Response from {0} was null: {1}", uri, strSource);
            return values;
        }

        /// <summary>
        /// Extracts all matches from the response using the supplied url and regular expression
        /// </summary>
        /// <param name="uri">Uri for extraction</param>
        /// <param name="regExpPattern"></param>
        /// <returns></returns>
        public List<string> GetValuesFromResponse(string uri, string regExpPattern)
        {
            List<string> values = new List<string>();
            const RegexOptions options = RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace;

            ArrayList groupings = ExtractGroupings(uri, regExpPattern, options, false);
            // Group names come in group number order, so the comma-joined values follow the
            // group order of the pattern; the whole match is not in the table.
            var groupNames = new Regex(regExpPattern, options).GetGroupNames();
            
            foreach (Hashtable h in groupings)
            {
                var strValues = new StringBuilder();
                int i = 0;
                foreach (var name in groupNames)
                {
                    if (!h.ContainsKey(name)) continue;
                    if (i > 0)
                        strValues.Append(",");
                    strValues.Append(h[name].ToString());
                    i++;
                }
                values.Add(strValues.ToString());
            }
            return values;
        }

        /// <summary>
        /// Extracts a value from a page based on a regular expression and pre-knowledge of the group key
        /// </summary>
        /// <param name="uri">Uri for extraction</param>
        /// <param name="regExpPattern"></param>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public string GetValueFromResponse(string uri, string regExpPattern, string groupName)
        {
            var strValue = string.Empty;
            // Only the first match that has the named group is used; an empty string means no
            // match or a failed fetch.
            ArrayList groupings = ExtractGroupings(uri, regExpPattern, RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace, false);
            bool found = false;
            foreach (Hashtable h in groupings)
            {
                foreach (DictionaryEntry pair in h)
                {
                    if (pair.Key.ToString() != groupName) continue;

                    strValue = pair.Value.ToString();
                    found = true;
                    break;
                }
                if (found)
                    break;
            }
            return strValue;
        }

        /// <summary>
        /// Extracts the page title from a Uri
        /// </summary>
        /// <param name="uri">Uri to extract page title</param>
        /// <returns></returns>
        public string GetPageTitle(string uri)
        {
            // Singleline lets the title match across line breaks; the lazy group stops at the first
            // closing tag.
            return GetValueFromResponse(uri, RegExpHtmlTitle, "title");
        }

        /// <summary>
        /// Extracts all hrefs from a specified page
        /// </summary>
        /// <param name="uri">uri to extract from</param>
        /// <returns></returns>
        public List<string> GetHrefsFromPage(string uri)
        {
            return GetValuesFromResponse(uri, RegExpHtmlHref);
        }
        /// <summary>
        /// Extracts all hrefs form a specified page checking for inner text ie the Title
        /// </summary>
        /// <param name="uri">Uri to extract from</param>
        /// <returns></returns>
        public List<string> GetHrefsExtendedFromPage(string uri)
        {
            return GetValuesFromResponse(uri, RegExpHtmlHrefTitles);
        }

        /// <summary>
        /// Error Message from uri fetch
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }
    }
}

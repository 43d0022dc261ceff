using RenreLin.Models.Source;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using Logger = RenreLin.Logging.Logger;

namespace RenreLin.TALMENEXService.Ready
{
    /// <summary>
    /// Reads one TALMENEX Ready account as XML and writes its e-mail addresses and phone numbers
    /// back (ReadyAPIRoutes.Account). Logs in through ReadyAPIReaderService when SourceInfo holds
    /// no token yet.
    /// </summary>
    public class ReadyAPIWriterService
    {
        private static readonly HttpClient HttpClient = new HttpClient();

        /// <summary>
        /// The account XML element (path below employee) of each field the callers write back.
        /// </summary>
        private static readonly Dictionary<string, string> Elements = new Dictionary<string, string>
        {
            ["Person.PrimaryEmail"] = "primary_email",
            ["Person.SecondaryEmail"] = "secondary_email",
            ["Person.WorkPhone"] = "phones/work_phone",
            ["Person.CellPhone"] = "phones/cell_phone",
            ["Person.HomePhone"] = "phones/home_phone",
        };

        public SourceInfo SourceInfo { get; set; }

        /// <summary>
        /// Null when the writer was built without a logger; nothing is logged then.
        /// </summary>
        public Logger Logger { get; set; }

        /// <summary>
        /// The body (or error message) of the last answer any of this writer's calls received.
        /// </summary>
        public string LastApiResponse { get; set; }

        public ReadyAPIWriterService(SourceInfo sourceInfo)
        {
            this.SourceInfo = sourceInfo;
        }

        public ReadyAPIWriterService(SourceInfo sourceInfo, Logger logger) : this(sourceInfo)
        {
            this.Logger = logger;
        }

        /// <summary>
        /// Writes the e-mail address fieldToUpdate (Person.PrimaryEmail or Person.SecondaryEmail);
        /// false when it was not written (logged).
        /// </summary>
        public bool UpdateEmployeeEmail(string employeeId, string accountId, string oldValue, string newValue, string fieldToUpdate)
        {
            return Task.Run(() => UpdateEmployeeEmailAsync(employeeId, accountId, oldValue, newValue, fieldToUpdate)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Writes the phone number fieldToUpdate (Person.WorkPhone, Person.CellPhone or
        /// Person.HomePhone); false when it was not written (logged).
        /// </summary>
        public bool UpdateEmployeeTelephone(string employeeId, string accountId, string oldValue, string newValue, string fieldToUpdate, string mappingName)
        {
            return Task.Run(() => UpdateEmployeeTelephoneAsync(employeeId, accountId, oldValue, newValue, fieldToUpdate, mappingName)).GetAwaiter().GetResult();
        }

        public Task<bool> UpdateEmployeeEmailAsync(string employeeId, string accountId, string oldValue, string newValue, string fieldToUpdate)
        {
            return UpdateAsync(employeeId, accountId, oldValue, newValue, fieldToUpdate, "e-mail address");
        }

        public Task<bool> UpdateEmployeeTelephoneAsync(string employeeId, string accountId, string oldValue, string newValue, string fieldToUpdate, string mappingName)
        {
            return UpdateAsync(employeeId, accountId, oldValue, newValue, fieldToUpdate, mappingName);
        }

        /// <summary>
        /// The account as XML; null when it could not be read (LastApiResponse says why).
        /// </summary>
        public Task<string> GetEmployeeAsync(string accountId)
        {
            return SendAsync(HttpMethod.Get, accountId, null);
        }

        /// <summary>
        /// Posts only the changed element, e.g. &lt;employee&gt;&lt;phones&gt;&lt;work_phone&gt;...
        /// </summary>
        private async Task<bool> UpdateAsync(string employeeId, string accountId, string oldValue, string newValue, string fieldToUpdate, string name)
        {
            if (!Elements.TryGetValue(fieldToUpdate ?? "", out string element))
            {
                LastApiResponse = $"{fieldToUpdate} cannot be written to TALMENEX Ready.";
                Logger?.EmployeeLogError(employeeId, LastApiResponse);
                return false;
            }
            XElement change = Enumerable.Reverse(element.Split('/')).Aggregate((XElement)null, (inner, step) => new XElement(step, (object)inner ?? newValue));
            if (await SendAsync(HttpMethod.Post, accountId, new XElement("employee", change).ToString()) == null)
            {
                Logger?.EmployeeLogError(employeeId, $"The TALMENEX Ready {name} ({fieldToUpdate}) of account {accountId} could not be updated: {LastApiResponse}");
                return false;
            }
            Logger?.EmployeeLogInfo(employeeId, $"The TALMENEX Ready {name} ({fieldToUpdate}) has been updated from {oldValue} to {newValue}.");
            return true;
        }

        /// <summary>
        /// Sends one request for the account; the answer's body, or null when it failed.
        /// </summary>
        private async Task<string> SendAsync(HttpMethod method, string accountId, string body)
        {
            try
            {
                if (string.IsNullOrEmpty(SourceInfo.Token) && !await new ReadyAPIReaderService(new Models.Environment { SourceInfo = SourceInfo }, Logger).LoginAsync())
                {
                    LastApiResponse = "The TALMENEX Ready login failed.";
                    return null;
                }
                using (var request = new HttpRequestMessage(method, SourceInfo.Host?.TrimEnd('/') + string.Format(ReadyAPIRoutes.Account, Uri.EscapeDataString(accountId ?? ""))))
                {
                    request.Headers.Add(ReadyAPIRoutes.AppKeyHeader, SourceInfo.UserAccessKey);
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", SourceInfo.Token);
                    request.Content = body == null ? null : new StringContent(body, Encoding.UTF8, "application/xml");
                    using (HttpResponseMessage response = await HttpClient.SendAsync(request))
                    {
                        LastApiResponse = await response.Content.ReadAsStringAsync();
                        return response.IsSuccessStatusCode ? LastApiResponse : null;
                    }
                }
            }
            catch (Exception e)
            {
                LastApiResponse = e.Message;
                Logger?.ProcessLogError($"The TALMENEX Ready account {accountId} could not be sent", e);
                return null;
            }
        }
    }
}

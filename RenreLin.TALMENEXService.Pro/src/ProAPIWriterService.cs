/*
 * Writes an employee's email address or phone number to a remote SOAP service and records each
 * successful change on the Employee model. Each update call logs in first when SourceInfo holds no
 * token, reads the current record, changes one field on it and sends the whole record back. The
 * async variants run the same calls on a worker thread, with the company code taken from the
 * source filter. Every read and write builds its own WCF client over a transport-secured binding
 * and adds the token and client access key as message headers. The token lives in SourceInfo, and
 * EmployeeId is instance state that the update calls set and that every log line then uses, so
 * concurrent calls on one writer share both.
 */
using RenreLin.Logging;
using RenreLin.Models;
using RenreLin.Models.Source;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using Employee = RenreLin.Models.Employee;
using TALMENEXServices = RenreLin.TALMENEXService;

namespace RenreLin.TALMENEXService.Pro
{
    /// <summary>
    /// Writes email and phone values back to TALMENEX Pro through its SOAP services. Every call opens
    /// its own transport-secured channel and authenticates with the shared token and client access
    /// key headers.
    /// </summary>
    public class ProAPIWriterService
    {
        /// <summary>
        /// Connection settings read by every call. Host is the base of each endpoint address, the
        /// keys and credentials feed Login, and Token is written by Login and sent in each later
        /// request header.
        /// </summary>
        public SourceInfo SourceInfo { get; set; }

        /// <summary>
        /// Receives every log line, each keyed by EmployeeId.
        /// </summary>
        public Logger Logger { get; set; }

        /// <summary>
        /// Set by the two update methods before any service call and used as the log key by Login
        /// and all the private helpers, so those helpers log against whichever employee the latest
        /// update started on.
        /// </summary>
        public string EmployeeId { get; set; }

        /// <summary>
        /// The text of the last SOAP reply any of this writer's calls received.
        /// </summary>
        public string LastApiResponse { get; set; }

        /// <summary>
        /// Uses the caller's logger as is.
        /// </summary>
        public ProAPIWriterService(SourceInfo sourceInfo, Logger logger)
        {
            this.SourceInfo = sourceInfo;
            this.Logger = logger;
        }

        /// <summary>
        /// Builds a logger from sourceInfo.EnvironmentId, so sourceInfo must not be null here.
        /// </summary>
        public ProAPIWriterService(SourceInfo sourceInfo)
        {
            this.SourceInfo = sourceInfo;
            this.Logger = new Logger(sourceInfo.EnvironmentId, false);
        }

        /// <summary>
        /// Returns true only when the record was read and written back without errors; every
        /// failure path logs and returns false instead of throwing out of the service calls.
        /// fieldToUpdate picks the property, either Person.EmailAddress or
        /// Person.EmailAddressAlternate. For example, country USA with Person.EmailAddressAlternate
        /// reads the person record, swaps its alternate address, sends the record, and on success
        /// adds one to UpdatesCount.
        /// </summary>
        public bool UpdateTALMENEXEmployeeEmail(Employee employee, string employeeNumber, string emailAddress, string fieldToUpdate, string country, string companyCode)
        {
            this.Logger.EmployeeLogVerbose(employee.EmployeeId, "The persons " + fieldToUpdate + " field will be updated (Company=" + companyCode + ")");

            // Stored before Login so that the login log lines carry this employee.
            this.EmployeeId = employee.EmployeeId;

            // A token is fetched only when none is held; a held token is reused as is.
            if (string.IsNullOrEmpty(this.SourceInfo.Token))
            {
                this.Login();
            }

            // USA and CAN records go through the person service; every other country, null
            // included, goes through the global employee service. The comparison is exact and case
            // sensitive, so "usa" takes the global path.
            if (country == "USA" || country == "CAN")
            {
                var person = this.FindPerson(employeeNumber, companyCode);

                if (person != null)
                {
                    // Kept so the change log can show the value from before the update.
                    string existingEmployeeValue = "";
                    if (fieldToUpdate == "Person.EmailAddress")
                    {
                        existingEmployeeValue = person.EmailAddress;
                        person.EmailAddress = emailAddress;
                    }
                    else if (fieldToUpdate == "Person.EmailAddressAlternate")
                    {
                        existingEmployeeValue = person.AlternateEmailAddress;
                        person.AlternateEmailAddress = emailAddress;
                    }

                    // The whole record as read is sent back, so its other fields are written with
                    // the values just read.
                    if (this.UpdatePerson(person))
                    {
                        if (fieldToUpdate == "Person.EmailAddress")
                        {
                            this.Logger.EmployeeLogInfo(this.EmployeeId, "The TALMENEX email address has been updated successfully.");
                        }
                        else if (fieldToUpdate == "Person.EmailAddressAlternate")
                        {
                            this.Logger.EmployeeLogInfo(this.EmployeeId, "The TALMENEX alternate email address has been updated successfully.");
                        }

                        // The change is recorded under the same labels for both email fields.
                        employee.UpdatesCount += 1;
                        employee.AddTALMENEXFieldChange("Mail", "mail", existingEmployeeValue, emailAddress);

                        return true;
                    }
                    else
                    {
                        // Only a failed write whose address is blank or lacks an @ or a dot gets
                        // this extra log line. UpdatePerson has already logged the service's own
                        // error text.
                        if (string.IsNullOrWhiteSpace(emailAddress) || !emailAddress.Contains("@") || !emailAddress.Contains("."))
                        {
                            Logger.EmployeeLogError(EmployeeId, "Email address invalid format: " + emailAddress + ".", new Exception("The employee record could not be updated"));
                        }
                    }
                }
                else
                {
                    // Reached when FindPerson returns null, which happens on a service error, on
                    // no match or on an exception. FindPerson has already logged each of these.
                    this.Logger.EmployeeLogError(this.EmployeeId, "The employee record could not be read and will not be updated.", new Exception("The employee record could not be read"));
                }
            }
            else
            {
                // Follows the same read, change and write cycle as above, against the global
                // employee record.
                var globalEmployee = this.FindGlobalEmployee(employeeNumber, companyCode);

                if (globalEmployee != null)
                {
                    string existingEmployeeValue = "";
                    if (fieldToUpdate == "Person.EmailAddress")
                    {
                        existingEmployeeValue = globalEmployee.EmailAddress;
                        globalEmployee.EmailAddress = emailAddress;
                    }
                    else if (fieldToUpdate == "Person.EmailAddressAlternate")
                    {
                        existingEmployeeValue = globalEmployee.AlternateEmailAddress;
                        globalEmployee.AlternateEmailAddress = emailAddress;
                    }

                    // The effective date is stamped with this machine's local clock time on every
                    // write through this path.
                    globalEmployee.EffectiveDate = DateTime.Now;

                    // Unlike the person path, a failed write here adds no email format log line.
                    if (this.UpdateGlobalEmployee(globalEmployee))
                    {
                        if (fieldToUpdate == "Person.EmailAddress")
                        {
                            this.Logger.EmployeeLogInfo(this.EmployeeId, "The TALMENEX email address has been updated successfully.");
                        }
                        else if (fieldToUpdate == "Person.EmailAddressAlternate")
                        {
                            this.Logger.EmployeeLogInfo(this.EmployeeId, "The TALMENEX alternate email address has been updated successfully.");
                        }

                        employee.UpdatesCount += 1;
                        employee.AddTALMENEXFieldChange("Mail", "mail", existingEmployeeValue, emailAddress);

                        return true;
                    }
                }
                else
                {
                    this.Logger.EmployeeLogError(this.EmployeeId, "The global employee record could not be read and will not be updated.", new Exception("The global employee record could not be read"));
                }
            }

            return false;
        }

        /// <summary>
        /// fieldToUpdate picks one of three fields: Employment.WorkPhoneNumber, Person.HomePhone or
        /// Employment.WorkPhoneExtension. mappingName only labels the log lines and the recorded
        /// change. countryCode is optional; when it is blank, the record's current country is kept.
        /// Returns true only when the phone record was read and written back without errors.
        /// </summary>
        public bool UpdateEmployeeTelephone(Employee employee, string employeeNumber, string telephoneNumber, string fieldToUpdate, string mappingName, string companyCode, string countryCode)
        {
            this.Logger.EmployeeLogVerbose(employee.EmployeeId, "The persons " + fieldToUpdate + " field will be updated (Company=" + companyCode + ")");

            this.EmployeeId = employee.EmployeeId;

            if (string.IsNullOrEmpty(this.SourceInfo.Token))
            {
                this.Login();
            }

            // Phone data comes from the same service for every country, unlike the email path.
            var phoneInformation = this.FindEmployeePhone(employeeNumber, companyCode);

            if (phoneInformation != null)
            {
                string existingEmployeeValue = "";
                if (fieldToUpdate == "Employment.WorkPhoneNumber")
                {
                    existingEmployeeValue = phoneInformation.WorkNumber;
                    // Captured before any change so that a recorded country change shows the old
                    // value.
                    string existingWorkNumberCountry = phoneInformation.WorkNumberCountry;

                    phoneInformation.WorkNumber = telephoneNumber;

                    // An explicit country code wins and is recorded as a change of its own,
                    // separate from the number change counted after the write.
                    if (!string.IsNullOrWhiteSpace(countryCode))
                    {
                        this.Logger.EmployeeLogInfo(this.EmployeeId, "The TALMENEX work telephone country code is set to be updated to " + countryCode + ".");

                        employee.UpdatesCount += 1;
                        employee.AddTALMENEXFieldChange("Telephone Writeback", "Work Phone Country Code", existingWorkNumberCountry, countryCode);

                        phoneInformation.WorkNumberCountry = countryCode;
                    }

                    // Fallback for when neither the record nor the caller gave a country: the
                    // employee's location country, or USA when that is null. Example: record
                    // country empty, countryCode null and location CAN give CAN.
                    if (string.IsNullOrWhiteSpace(phoneInformation.WorkNumberCountry))
                    {
                        phoneInformation.WorkNumberCountry = employee.Location.CountryCode ?? "USA";
                    }

                    // Runs last, so clearing the number also clears the country, whatever the two
                    // steps above set. For example, a blank number with countryCode CAN still
                    // sends a null country.
                    if (string.IsNullOrWhiteSpace(telephoneNumber))
                    {
                        phoneInformation.WorkNumberCountry = null;
                    }
                }
                else if (fieldToUpdate == "Person.HomePhone")
                {
                    existingEmployeeValue = phoneInformation.HomeNumber;
                    string existingHomeNumberCountry = phoneInformation.HomeNumberCountry;

                    phoneInformation.HomeNumber = telephoneNumber;

                    if (!string.IsNullOrWhiteSpace(countryCode))
                    {
                        this.Logger.EmployeeLogInfo(this.EmployeeId, "The TALMENEX home telephone country code is set to be updated to " + countryCode + ".");

                        employee.UpdatesCount += 1;
                        employee.AddTALMENEXFieldChange("Telephone Writeback", "Home Phone Country Code", existingHomeNumberCountry, countryCode);

                        phoneInformation.HomeNumberCountry = countryCode;
                    }

                    // Uses the same fallback as the work number, applied to the home country.
                    if (string.IsNullOrWhiteSpace(phoneInformation.HomeNumberCountry))
                    {
                        phoneInformation.HomeNumberCountry = employee.Location.CountryCode ?? "USA";
                    }

                    // Runs last for the same reason as with the work number: a blank home number
                    // always goes out with a null country.
                    if (string.IsNullOrWhiteSpace(telephoneNumber))
                    {
                        phoneInformation.HomeNumberCountry = null;
                    }
                }
                else if (fieldToUpdate == "Employment.WorkPhoneExtension")
                {
                    // Extensions carry no country, so only the value is swapped.
                    existingEmployeeValue = phoneInformation.WorkNumberExtension;
                    phoneInformation.WorkNumberExtension = telephoneNumber;
                }

                // The number, field and mapping name are passed only for the error log text; the
                // change itself travels in phoneInformation.
                if (this.UpdateEmployeePhone(phoneInformation, telephoneNumber, fieldToUpdate, mappingName))
                {
                    if (fieldToUpdate == "Employment.WorkPhoneNumber")
                    {
                        this.Logger.EmployeeLogInfo(this.EmployeeId, "The TALMENEX work telephone has been updated successfully.");
                    }
                    else if (fieldToUpdate == "Person.HomePhone")
                    {
                        this.Logger.EmployeeLogInfo(this.EmployeeId, "The TALMENEX home telephone has been updated successfully.");
                    }
                    else if (fieldToUpdate == "Employment.WorkPhoneExtension")
                    {
                        this.Logger.EmployeeLogInfo(this.EmployeeId, "The TALMENEX work telephone extension has been updated successfully.");
                    }

                    // A write that leaves the value as it was still returns true but is not
                    // counted or recorded. For example, an old value of 5551234 and a new value of
                    // 5551234 leave UpdatesCount as it was. The comparison is ordinal, so a null
                    // old value against an empty new one counts as a change.
                    if (existingEmployeeValue != telephoneNumber)
                    {
                        employee.UpdatesCount += 1;
                        employee.AddTALMENEXFieldChange(mappingName, fieldToUpdate, existingEmployeeValue, telephoneNumber);
                    }

                    return true;
                }
            }
            else
            {
                // Reached when FindEmployeePhone returns null; it has already logged the cause.
                this.Logger.EmployeeLogError(this.EmployeeId, "The employee phone record could not be read and will not be updated.", new Exception("The employee phone record could not be read"));
            }

            return false;
        }

        /// <summary>
        /// UpdateTALMENEXEmployeeEmail on a worker thread, for the employee's company in the source
        /// filter.
        /// </summary>
        public Task<bool> UpdateTALMENEXEmployeeEmailAsync(Employee employee, string employeeNumber, string emailAddress, string fieldToUpdate, string country)
        {
            // A null source filter yields a null company code, which is sent as is in the lookup
            // identifier.
            return Task.Run(() => this.UpdateTALMENEXEmployeeEmail(employee, employeeNumber, emailAddress, fieldToUpdate, country, this.SourceInfo.SourceFilter?.CompanyCode));
        }

        /// <summary>
        /// UpdateEmployeeTelephone on a worker thread, for the company in the source filter and with
        /// no explicit country code.
        /// </summary>
        public Task<bool> UpdateEmployeeTelephoneAsync(Employee employee, string employeeNumber, string telephoneNumber, string fieldToUpdate, string mappingName)
        {
            // Passing null for countryCode keeps each number's existing country, falling back to
            // the location country or USA when that is blank.
            return Task.Run(() => this.UpdateEmployeeTelephone(employee, employeeNumber, telephoneNumber, fieldToUpdate, mappingName, this.SourceInfo.SourceFilter?.CompanyCode, null));
        }

        /// <summary>
        /// Reads the USA/CAN person record on a worker thread; null when none is found.
        /// </summary>
        public Task<TALMENEXServices.EmployeePerson.EmployeePersonService.Person> FindPersonAsync(string employeeNumber)
        {
            // These readers do not log in first, so they rely on a token already being in
            // SourceInfo.
            return Task.Run(() => this.FindPerson(employeeNumber, this.SourceInfo.SourceFilter?.CompanyCode));
        }

        /// <summary>
        /// Reads the global employee record on a worker thread; null when none is found.
        /// </summary>
        public Task<TALMENEXServices.EmployeeGlobalNewHire.EmployeeGlobalNewHireService.GlobalEmployee> FindGlobalEmployeeAsync(string employeeNumber)
        {
            return Task.Run(() => this.FindGlobalEmployee(employeeNumber, this.SourceInfo.SourceFilter?.CompanyCode));
        }

        /// <summary>
        /// Reads the employee phone record on a worker thread; null when none is found.
        /// </summary>
        public Task<TALMENEXServices.EmployeePhone.EmployeePhoneService.PhoneInformation> FindEmployeePhoneAsync(string employeeNumber)
        {
            return Task.Run(() => this.FindEmployeePhone(employeeNumber, this.SourceInfo.SourceFilter?.CompanyCode));
        }

        /// <summary>
        /// Authenticates with the client and user access keys, user name and password, then stores
        /// the returned token in SourceInfo. The token is written whatever the status, so after a
        /// failure it holds whatever the service returned; if that is empty, the next update call
        /// logs in again. Failures are logged, not thrown.
        /// </summary>
        public void Login()
        {
            TALMENEXServices.LoginService.LoginService.LoginServiceClient client = null;

            try
            {
                string error = "";

                // HTTPS transport security with no HTTP client credential, because identity
                // travels in the call arguments and later in the SOAP headers.
                WSHttpBinding binding = new WSHttpBinding();
                binding.Security.Mode = SecurityMode.Transport;
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;
                
                // Host and the service path are joined as plain text, with no handling of
                // separators.
                var endpoint = new EndpointAddress(this.SourceInfo.Host + "/services/LoginService");
                client = new TALMENEXServices.LoginService.LoginService.LoginServiceClient(binding, endpoint);
                client.Endpoint.Behaviors.Add(new LastResponseBehavior(this));

                var ultiProToken = string.Empty;
                // Both values come back by ref: ultiProToken carries the token, and error carries
                // the failure text used in the log below.
                TALMENEXServices.LoginService.LoginService.AuthenticationStatus authenticationStatus = client.Authenticate(this.SourceInfo.ClientAccessKey, this.SourceInfo.Password, this.SourceInfo.UserAccessKey, this.SourceInfo.UserName, ref error, ref ultiProToken);

                this.SourceInfo.Token = ultiProToken;

                if (authenticationStatus == TALMENEXServices.LoginService.LoginService.AuthenticationStatus.Success)
                {
                    this.Logger.EmployeeLogVerbose(this.EmployeeId, "A valid login token was received.");
                }
                else
                {
                    this.Logger.EmployeeLogError(this.EmployeeId, "Failed to receive a valid login token", new Exception(error));
                }

                client.Close();
            }
            catch (Exception ex)
            {
                // Abort is used instead of Close because a faulted channel cannot close cleanly.
                // The null check covers a failure before the client was built.
                client?.Abort();
                this.Logger.EmployeeLogError(this.EmployeeId, "Failed to receive a valid login token", ex);
            }
        }

        /// <summary>
        /// Returns the first record of the reply. It returns null when the service reports errors,
        /// when there are no results or when the call throws; each case is logged and none is
        /// rethrown.
        /// </summary>
        private TALMENEXServices.EmployeePerson.EmployeePersonService.Person FindPerson(string employeeNumber, string companyCode)
        {
            TALMENEXServices.EmployeePerson.EmployeePersonService.Person foundPerson = null;

            // A fresh binding and client are built for every call, with the same transport
            // security as Login.
            WSHttpBinding binding = new WSHttpBinding();

            binding.Security.Mode = SecurityMode.Transport;
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;

            EndpointAddress endpoint = new EndpointAddress(this.SourceInfo.Host + "/services/EmployeePerson");
            TALMENEXServices.EmployeePerson.EmployeePersonService.EmployeePersonClient client = new TALMENEXServices.EmployeePerson.EmployeePersonService.EmployeePersonClient(binding, endpoint);
            client.Endpoint.Behaviors.Add(new LastResponseBehavior(this));

            try
            {
                // Headers added to OperationContext.Current apply only to calls made on this
                // channel inside the scope, so the service call must stay within this using block.
                using (new OperationContextScope(client.InnerChannel))
                {
                    // The token sent is whatever SourceInfo holds at this moment, even if it is
                    // empty.
                    OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader("UltiProToken", "http://www.ultimatesoftware.com/foundation/authentication/ultiprotoken", this.SourceInfo.Token));
                    OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader("ClientAccessKey", "http://www.ultimatesoftware.com/foundation/authentication/clientaccesskey", this.SourceInfo.ClientAccessKey));

                    var employeeIdentifier = new TALMENEXServices.EmployeePerson.EmployeePersonService.EmployeeNumberIdentifier
                    {
                        EmployeeNumber = employeeNumber,
                        CompanyCode = companyCode
                    };

                    var response = client.GetPersonByEmployeeIdentifier(employeeIdentifier);

                    // OperationResult carries call-level errors; their texts are joined with
                    // commas into one logged exception.
                    if (response.OperationResult.HasErrors)
                    {
                        var errorMessages = new List<string>();

                        foreach (TALMENEXServices.EmployeePerson.EmployeePersonService.OperationMessage message in response.OperationResult.Messages)
                        {
                            errorMessages.Add(message.Message);
                        }

                        this.Logger.EmployeeLogError(this.EmployeeId, "A person record could be found using the Employee Person - GetPersonByEmployeeIdentifier web service.", new Exception(string.Join(",", errorMessages)));
                    }
                    else if (response.Results.Count() > 0)
                    {
                        // When several records match, only the first is used.
                        foundPerson = response.Results.FirstOrDefault();

                        this.Logger.EmployeeLogVerbose(this.EmployeeId, "A person record was found using the Employee Person - GetPersonByEmployeeIdentifier web service.");
                    }
                }

                // Close runs only when nothing was thrown; the catch aborts the channel instead.
                client.Close();
            }
            catch (Exception ex)
            {
                // Transport faults, timeouts and SOAP faults all end here, and the method still
                // returns null, the same result as no match.
                this.Logger.EmployeeLogError(this.EmployeeId, "An error occurred whilst calling the Employee Person - GetPersonByEmployeeIdentifier web service.", ex);
                client.Abort();
            }

            return foundPerson;
        }

        /// <summary>
        /// Sends one record and returns true only when neither the call-level result nor the
        /// per-record result reports errors. Errors and exceptions are logged and give false.
        /// </summary>
        private bool UpdatePerson(TALMENEXServices.EmployeePerson.EmployeePersonService.Person person)
        {
            WSHttpBinding binding = new WSHttpBinding();

            binding.Security.Mode = SecurityMode.Transport;
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;

            EndpointAddress endpoint = new EndpointAddress(this.SourceInfo.Host + "/services/EmployeePerson");
            TALMENEXServices.EmployeePerson.EmployeePersonService.EmployeePersonClient client = new TALMENEXServices.EmployeePerson.EmployeePersonService.EmployeePersonClient(binding, endpoint);
            client.Endpoint.Behaviors.Add(new LastResponseBehavior(this));

            try
            {
                using (new OperationContextScope(client.InnerChannel))
                {
                    OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader("UltiProToken", "http://www.ultimatesoftware.com/foundation/authentication/ultiprotoken", this.SourceInfo.Token));
                    OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader("ClientAccessKey", "http://www.ultimatesoftware.com/foundation/authentication/clientaccesskey", this.SourceInfo.ClientAccessKey));

                    // The record is sent as a one-element array, which is why per-record messages
                    // are read from Results[0] below.
                    var response = client.UpdatePerson(new[] { person });

                    if (response.OperationResult.HasErrors)
                    {
                        var errorMessages = new List<string>();

                        foreach (TALMENEXServices.EmployeePerson.EmployeePersonService.OperationMessage message in response.OperationResult.Messages)
                        {
                            // Call-level messages here include the property name, in the form
                            // "PropertyName - Message".
                            errorMessages.Add(message.PropertyName + " - " + message.Message);
                        }

                        this.Logger.EmployeeLogError(this.EmployeeId, "The person record could not be updated using the Employee Person - UpdatePerson web service.", new Exception(string.Join(",", errorMessages)));
                    }
                    else
                    {
                        // This second check covers a call that succeeded while the record itself
                        // was rejected.
                        if (response.HasErrors)
                        {
                            var errorMessages = new List<string>();

                            foreach (TALMENEXServices.EmployeePerson.EmployeePersonService.OperationMessage message in response.Results[0].Messages)
                            {
                                errorMessages.Add(message.Message);
                            }

                            this.Logger.EmployeeLogError(this.EmployeeId, "The person record could not be updated using the Employee Person - UpdatePerson web service.", new Exception(string.Join(",", errorMessages)));
                        }
                        else
                        {
                            this.Logger.EmployeeLogVerbose(this.EmployeeId, "A person record was updated using the Employee Person - UpdatePerson web service.");

                            return true;
                        }
                    }
                }

                client.Close();
            }
            catch (Exception ex)
            {
                this.Logger.EmployeeLogError(this.EmployeeId, "An error occurred whilst calling the Employee Person - UpdatePerson web service.", ex);
                client.Abort();
            }

            return false;
        }

        /// <summary>
        /// Follows the FindPerson pattern against the global new hire service: the first result, or
        /// null on errors, on no results or on an exception.
        /// </summary>
        private TALMENEXServices.EmployeeGlobalNewHire.EmployeeGlobalNewHireService.GlobalEmployee FindGlobalEmployee(string employeeNumber, string companyCode)
        {
            TALMENEXServices.EmployeeGlobalNewHire.EmployeeGlobalNewHireService.GlobalEmployee foundGlobalEmployee = null;

            WSHttpBinding binding = new WSHttpBinding();

            binding.Security.Mode = SecurityMode.Transport;
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;

            // Reads and writes of global records share this one service path.
            EndpointAddress endpoint = new EndpointAddress(this.SourceInfo.Host + "/services/EmployeeGlobalNewHire");
            TALMENEXServices.EmployeeGlobalNewHire.EmployeeGlobalNewHireService.EmployeeGlobalNewHireClient client = new TALMENEXServices.EmployeeGlobalNewHire.EmployeeGlobalNewHireService.EmployeeGlobalNewHireClient(binding, endpoint);
            client.Endpoint.Behaviors.Add(new LastResponseBehavior(this));

            try
            {
                using (new OperationContextScope(client.InnerChannel))
                {
                    OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader("UltiProToken", "http://www.ultimatesoftware.com/foundation/authentication/ultiprotoken", this.SourceInfo.Token));
                    OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader("ClientAccessKey", "http://www.ultimatesoftware.com/foundation/authentication/clientaccesskey", this.SourceInfo.ClientAccessKey));

                    var employeeIdentifier = new TALMENEXServices.EmployeeGlobalNewHire.EmployeeGlobalNewHireService.EmployeeNumberIdentifier
                    {
                        EmployeeNumber = employeeNumber,
                        CompanyCode = companyCode
                    };

                    var response = client.GetGlobalEmployeeByEmployeeIdentifier(employeeIdentifier);

                    if (response.OperationResult.HasErrors)
                    {
                        var errorMessages = new List<string>();

                        foreach (TALMENEXServices.EmployeeGlobalNewHire.EmployeeGlobalNewHireService.OperationMessage message in response.OperationResult.Messages)
                        {
                            errorMessages.Add(message.Message);
                        }

                        this.Logger.EmployeeLogError(this.EmployeeId, "A global employee record could be found using the EmployeeGlobalNewHire - GetGlobalEmployeeByEmployeeIdentifier web service.", new Exception(string.Join(",", errorMessages)));
                    }
                    else if (response.Results.Count() > 0)
                    {
                        foundGlobalEmployee = response.Results.FirstOrDefault();

                        this.Logger.EmployeeLogVerbose(this.EmployeeId, "A global employee record was found using the EmployeeGlobalNewHire - GetGlobalEmployeeByEmployeeIdentifier web service.");
                    }
                }

                client.Close();
            }
            catch (Exception ex)
            {
                this.Logger.EmployeeLogError(this.EmployeeId, "An error occurred whilst calling the EmployeeGlobalNewHire - GetGlobalEmployeeByEmployeeIdentifier web service.", ex);
                client.Abort();
            }

            return foundGlobalEmployee;
        }

        /// <summary>
        /// Uses the same two-level error check as UpdatePerson. Here the per-record messages carry
        /// property names and the call-level ones do not.
        /// </summary>
        private bool UpdateGlobalEmployee(TALMENEXServices.EmployeeGlobalNewHire.EmployeeGlobalNewHireService.GlobalEmployee globalEmployee)
        {
            WSHttpBinding binding = new WSHttpBinding();

            binding.Security.Mode = SecurityMode.Transport;
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;

            EndpointAddress endpoint = new EndpointAddress(this.SourceInfo.Host + "/services/EmployeeGlobalNewHire");
            TALMENEXServices.EmployeeGlobalNewHire.EmployeeGlobalNewHireService.EmployeeGlobalNewHireClient client = new TALMENEXServices.EmployeeGlobalNewHire.EmployeeGlobalNewHireService.EmployeeGlobalNewHireClient(binding, endpoint);
            client.Endpoint.Behaviors.Add(new LastResponseBehavior(this));

            try
            {
                using (new OperationContextScope(client.InnerChannel))
                {
                    // A missing pay rate type is filled with P before sending. This also changes
                    // the object the caller holds, since the record is passed by reference.
                    if (globalEmployee.PayRateType == null)
                    {
                        globalEmployee.PayRateType = "P";
                    }

                    OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader("UltiProToken", "http://www.ultimatesoftware.com/foundation/authentication/ultiprotoken", this.SourceInfo.Token));
                    OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader("ClientAccessKey", "http://www.ultimatesoftware.com/foundation/authentication/clientaccesskey", this.SourceInfo.ClientAccessKey));

                    // The record is sent as a one-element array, so Results[0] below holds its
                    // messages.
                    var response = client.UpdateGlobalEmployee(new[] { globalEmployee });

                    if (response.OperationResult.HasErrors)
                    {
                        var errorMessages = new List<string>();

                        foreach (TALMENEXServices.EmployeeGlobalNewHire.EmployeeGlobalNewHireService.OperationMessage message in response.OperationResult.Messages)
                        {
                            errorMessages.Add(message.Message);
                        }

                        this.Logger.EmployeeLogError(this.EmployeeId, "The global employee record could not be updated using the EmployeeGlobalNewHire - UpdateGlobalEmployee web service.", new Exception(string.Join(",", errorMessages)));
                    }
                    else
                    {
                        if (response.HasErrors)
                        {
                            var errorMessages = new List<string>();

                            foreach (TALMENEXServices.EmployeeGlobalNewHire.EmployeeGlobalNewHireService.OperationMessage message in response.Results[0].Messages)
                            {
                                errorMessages.Add(message.PropertyName + " - " + message.Message);
                            }

                            this.Logger.EmployeeLogError(this.EmployeeId, "The global employee record could not be updated using the EmployeeGlobalNewHire - UpdateGlobalEmployee web service.", new Exception(string.Join(",", errorMessages)));
                        }
                        else
                        {
                            this.Logger.EmployeeLogVerbose(this.EmployeeId, "A global employee record was updated using the EmployeeGlobalNewHire - UpdateGlobalEmployee web service.");

                            return true;
                        }
                    }
                }

                client.Close();
            }
            catch (Exception ex)
            {
                this.Logger.EmployeeLogError(this.EmployeeId, "An error occurred whilst calling the Employee Person - UpdatePerson web service.", ex);
                client.Abort();
            }

            return false;
        }

        /// <summary>
        /// Follows the same lookup pattern against the phone information service, keyed by the
        /// caller's company code and employee number.
        /// </summary>
        private TALMENEXServices.EmployeePhone.EmployeePhoneService.PhoneInformation FindEmployeePhone(string employeeNumber, string companyCode)
        {
            TALMENEXServices.EmployeePhone.EmployeePhoneService.PhoneInformation foundEmployeePhoneInformation = null;

            WSHttpBinding binding = new WSHttpBinding();

            binding.Security.Mode = SecurityMode.Transport;
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;

            // Phone reads and writes share this one service path.
            EndpointAddress endpoint = new EndpointAddress(this.SourceInfo.Host + "/services/EmployeePhoneInformation");
            TALMENEXServices.EmployeePhone.EmployeePhoneService.EmployeePhoneInformationClient client = new TALMENEXServices.EmployeePhone.EmployeePhoneService.EmployeePhoneInformationClient(binding, endpoint);
            client.Endpoint.Behaviors.Add(new LastResponseBehavior(this));

            try
            {
                using (new OperationContextScope(client.InnerChannel))
                {
                    OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader("UltiProToken", "http://www.ultimatesoftware.com/foundation/authentication/ultiprotoken", this.SourceInfo.Token));
                    OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader("ClientAccessKey", "http://www.ultimatesoftware.com/foundation/authentication/clientaccesskey", this.SourceInfo.ClientAccessKey));

                    var employeeIdentifier = new TALMENEXServices.EmployeePhone.EmployeePhoneService.EmployeeNumberIdentifier
                    {
                        CompanyCode = companyCode,
                        EmployeeNumber = employeeNumber
                    };

                    var response = client.GetPhoneInformationByEmployeeIdentifier(employeeIdentifier);

                    if (response.OperationResult.HasErrors)
                    {
                        var errorMessages = new List<string>();

                        foreach (TALMENEXServices.EmployeePhone.EmployeePhoneService.OperationMessage message in response.OperationResult.Messages)
                        {
                            errorMessages.Add(message.Message);
                        }

                        this.Logger.EmployeeLogError(this.EmployeeId, "An employee phone record could be found using the Employee Phone Information web service.", new Exception(string.Join(",", errorMessages)));
                    }
                    else if (response.Results.Count() > 0)
                    {
                        // When several records match, only the first is used.
                        foundEmployeePhoneInformation = response.Results.FirstOrDefault();

                        this.Logger.EmployeeLogVerbose(this.EmployeeId, "An employee phone record was found using the Employee Phone Information - GetPhoneInformationByEmployeeIdentifier web service.");
                    }
                }

                client.Close();
            }
            catch (Exception ex)
            {
                this.Logger.EmployeeLogError(this.EmployeeId, "An error occurred whilst calling the Employee Phone Information - GetPersonByEmployeeIdentifier web service.", ex);
                client.Abort();
            }

            return foundEmployeePhoneInformation;
        }

        /// <summary>
        /// Sends the prepared record. telephoneNumber, fieldToUpdate and mappingName only shape the
        /// error text, e.g. "Work - The telephone number (Employment.WorkPhoneNumber -&gt; 5551234)
        /// could not be updated ...".
        /// </summary>
        private bool UpdateEmployeePhone(TALMENEXServices.EmployeePhone.EmployeePhoneService.PhoneInformation phoneInformation, string telephoneNumber, string fieldToUpdate, string mappingName)
        {
            WSHttpBinding binding = new WSHttpBinding();

            binding.Security.Mode = SecurityMode.Transport;
            binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.None;

            EndpointAddress endpoint = new EndpointAddress(this.SourceInfo.Host + "/services/EmployeePhoneInformation");
            TALMENEXServices.EmployeePhone.EmployeePhoneService.EmployeePhoneInformationClient client = new TALMENEXServices.EmployeePhone.EmployeePhoneService.EmployeePhoneInformationClient(binding, endpoint);
            client.Endpoint.Behaviors.Add(new LastResponseBehavior(this));

            try
            {
                using (new OperationContextScope(client.InnerChannel))
                {
                    OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader("UltiProToken", "http://www.ultimatesoftware.com/foundation/authentication/ultiprotoken", this.SourceInfo.Token));
                    OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader("ClientAccessKey", "http://www.ultimatesoftware.com/foundation/authentication/clientaccesskey", this.SourceInfo.ClientAccessKey));

                    // The record is sent as a one-element array, so per-record messages come from
                    // Results[0].
                    var response = client.UpdatePhoneInformation(new[] { phoneInformation });

                    if (response.OperationResult.HasErrors)
                    {
                        var errorMessages = new List<string>();

                        foreach (TALMENEXServices.EmployeePhone.EmployeePhoneService.OperationMessage message in response.OperationResult.Messages)
                        {
                            // Call-level messages here include the property name; the per-record
                            // ones below do not.
                            errorMessages.Add(message.PropertyName + " - " + message.Message);
                        }

                        this.Logger.EmployeeLogError(this.EmployeeId, mappingName + " - The telephone number (" + fieldToUpdate + " -> " + telephoneNumber + ") could not be updated using the Employee Phone Information - UpdatePhoneInformation web service.", new Exception(string.Join(",", errorMessages)));
                    }
                    else
                    {
                        // This check covers a call that succeeded while the phone record itself
                        // was rejected.
                        if (response.HasErrors)
                        {
                            var errorMessages = new List<string>();

                            foreach (TALMENEXServices.EmployeePhone.EmployeePhoneService.OperationMessage message in response.Results[0].Messages)
                            {
                                errorMessages.Add(message.Message);
                            }

                            this.Logger.EmployeeLogError(this.EmployeeId, mappingName + " - The telephone number (" + fieldToUpdate + " -> " + telephoneNumber + ") could not be updated using the Employee Phone Information - UpdatePhoneInformation web service.", new Exception(string.Join(",", errorMessages)));
                        }
                        else
                        {
                            this.Logger.EmployeeLogVerbose(this.EmployeeId, "A person record was updated using the Employee Phone Information - UpdatePhoneInformation web service.");

                            return true;
                        }
                    }
                }

                client.Close();
            }
            catch (Exception ex)
            {
                this.Logger.EmployeeLogError(this.EmployeeId, "An error occurred whilst calling the Employee Phone Information - UpdatePhoneInformation web service.", ex);
                // The channel is aborted instead of closed after a failure, and the method returns
                // false.
                client.Abort();
            }

            return false;
        }
    }
}

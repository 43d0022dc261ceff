/*
 * Sends queued email notifications over SMTP with MailKit and records each outcome in the
 * notification store. The constructor builds a verbose Serilog logger that writes to the console
 * and to a daily rolling file. Initialize then loads the SMTP settings, connects, and
 * authenticates with either a password or an OAuth2 access token fetched through client
 * credentials. SendStoreNotifications reads the pending batch, sends each message on the shared
 * client and records success or failure per message; after a non-empty batch it disconnects and
 * disposes the client, so Initialize must run again before the next batch. SendTestNotification
 * reuses the connected client for a one-off diagnostic mail, and ProcessOnCompleteNotifications
 * separately passes finished, not yet processed processes of every environment to ProcessService.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using RenreLin.Logging;
using RenreLin.Models.Notification;
using RenreLin.ProcessLogging;
using RenreLin.ProcessService;
using Duende.IdentityModel.Client;
using MailKit;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using Serilog;
using Serilog.Core;
using Serilog.Events;
using RenreLin.Models;
using RenreLin.Models.ProcessLogging;
using RenreLin.Store;

namespace RenreLin.Service
{
    public class NotificationService
    {
        /// <summary>
        /// Filled by Initialize and read by every send method for host details, the sender
        /// fallback, the retry count passed to the store and the per-message delay.
        /// </summary>
        public SMTPSetting SMTPSetting { get; set; }
        /// <summary>
        /// Replaced with a fresh store at the start of each SendStoreNotifications call, then used
        /// for both reading the batch and writing each message's status.
        /// </summary>
        public NotificationStore NotificationStore { get; set; }
        /// <summary>
        /// Created and connected by Initialize; SendStoreNotifications disconnects and disposes it
        /// after a batch, while SendTestNotification leaves it connected.
        /// </summary>
        public SmtpClient SmtpClient { get; set; }
        public Serilog.Core.Logger Logger { get; set; }

        /// <summary>
        /// Set to true only after connecting and authenticating have both succeeded; the send
        /// methods check it and throw before building a message when it is false.
        /// </summary>
        public bool SMTPClientIsInitialized { get; set; }

        public NotificationService()
        {
            // The switch starts at Verbose and both sinks also allow Verbose, so every level from
            // Debug upward reaches the file and the console.
            var levelSwitch = new LoggingLevelSwitch(LogEventLevel.Verbose);

            // The file sink rolls to a new file each day under the notification data folder and
            // keeps at most 50 files; the console sink uses a shorter time-only stamp.
            Logger = new LoggerConfiguration()
                .MinimumLevel.ControlledBy(levelSwitch)
                .WriteTo.File(Models.DataFolder.Combine("notification", "notification-service.log"),
                    restrictedToMinimumLevel: LogEventLevel.Verbose,
                    outputTemplate:
                    "[{Timestamp:yyyy-MM-dd HH:mm:ss} {Level:u3}] {Message}{NewLine}{Exception}",
                    rollingInterval: RollingInterval.Day,
                    retainedFileCountLimit: 50)
                .WriteTo.Console(restrictedToMinimumLevel: LogEventLevel.Verbose,
                    outputTemplate:
                    "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}")
                .CreateLogger();

            Logger.Information("                       ##### #####                                ");
            Logger.Information("                     ##    # #    ##                              ");
            Logger.Information("                    ##     # #     ##                             ");
            Logger.Information("                    ######## #      #                             ");
            Logger.Information("                    ##     # #     ##                             ");
            Logger.Information("                      #    #      #                               ");
            Logger.Information("                           ######                                 \n");
            Logger.Information($"The RenreLin Notification Service has started at {DateTime.Now}");
            
        }

        /// <summary>
        /// Returns an empty string on success and otherwise the error text, which comes either from
        /// the settings check or from any exception raised while connecting or authenticating.
        /// </summary>
        public string Initialize()
        {
            try
            {
                SMTPSetting = new SMTPSetting();
                SMTPSetting = SMTPStore.GetSMTPSettings();
                var validStatus = SMTPSetting.IsValid();

                // IsValid reports problems as a non-empty string, so a non-empty result stops
                // setup before any client is created and the text is handed back to the caller.
                if (validStatus != string.Empty)
                {
                    Logger.Fatal(validStatus);
                    return validStatus;
                }

                Logger.Information("Start setting up the SMTP client");

                SmtpClient = new SmtpClient();
                Logger.Information($"SMTP Host = {SMTPSetting.Host}, SMTP Port = {SMTPSetting.Port}, SMTP Secure Socket Option = {SMTPSetting.SecureSocketOption}");

                SecureSocketOptions secureSocketOption;
                // Maps the configured text onto MailKit's enum; any value that matches no case,
                // including null, falls back to Auto, so "starttls" in lower case also ends up as
                // Auto.
                switch (SMTPSetting.SecureSocketOption)
                {
                    case "None":
                        secureSocketOption = SecureSocketOptions.None;
                        break;
                    case "Auto":
                        secureSocketOption = SecureSocketOptions.Auto;
                        break;
                    case "SslOnConnect":
                        secureSocketOption = SecureSocketOptions.SslOnConnect;
                        break;
                    case "StartTls":
                        secureSocketOption = SecureSocketOptions.StartTls;
                        break;
                    case "StartTlsWhenAvailable":
                        secureSocketOption = SecureSocketOptions.StartTlsWhenAvailable;
                        break;
                    default:
                        secureSocketOption = SecureSocketOptions.Auto;
                        break;
                }

                Logger.Information($"SecureSocketOption = {secureSocketOption}");
                try
                {
                    // The callback accepts a server certificate only when the TLS handshake
                    // reports no policy errors at all.
                    SmtpClient.ServerCertificateValidationCallback = (s, c, h, e) => e == SslPolicyErrors.None;
                }
                catch (Exception){}

                // Connecting must come before authenticating; the Debug line that follows records
                // the negotiated state, such as encryption and server capabilities.
                SmtpClient.Connect(SMTPSetting.Host, SMTPSetting.Port, secureSocketOption);
                Logger.Debug(
                    $"IsAuthenticated = {SmtpClient.IsAuthenticated}, IsConnected = {SmtpClient.IsConnected}, IsEncrypted = {SmtpClient.IsEncrypted}, Capabilities = {SmtpClient.Capabilities}, SslProtocols = {SmtpClient.SslProtocols}, Timeout = {SmtpClient.Timeout}");
                Logger.Information("SMTP User Name = " + SMTPSetting.UserName);
                // Authenticate depending on AuthType
                if (SMTPSetting.AuthType == "Basic")
                {
                    // Only authenticate if a password was provided
                    if (!string.IsNullOrWhiteSpace(SMTPSetting.Password))
                        SmtpClient.Authenticate(SMTPSetting.UserName, SMTPSetting.Password);
                    else
                        Logger.Information("No SMTP password provided — skipping authentication.");
                }
                else
                {
                    // Any AuthType other than exactly "Basic", including null, takes this OAuth2
                    // path. The async token call is waited on synchronously, which is why the
                    // helper uses ConfigureAwait(false).
                    var accessToken = GetSmtpAccessTokenAsync().GetAwaiter().GetResult();
                    
                    // The sender address, not the SMTP user name, is the account name passed with
                    // the token.
                    var oauth2 = new SaslMechanismOAuth2(SMTPSetting.SenderAddress, accessToken);

                    SmtpClient.Authenticate(oauth2);
                }

                // Reached only when no step above threw, so the flag never turns true after a
                // failed connection or login.
                SMTPClientIsInitialized = true;
                return string.Empty;
            }
            catch (Exception e)
            {
                Logger.Fatal(e, "An error occurred while trying to setup the SMTP client");
                // Waits five seconds before returning the error text, so a failed setup always
                // takes at least that long to report back.
                System.Threading.Thread.Sleep(5000);
                return e.Message;
            }
        }

        /// <summary>
        /// Must follow a successful Initialize. If reading the batch fails, or the batch is empty,
        /// the method returns before the finally block below, so the connection stays open.
        /// </summary>
        public void SendStoreNotifications()
        {
            var messageBatch = new List<Message>();
            try
            {

                NotificationStore = new NotificationStore();
                Logger.Information($"Checking for messages that need to be sent");
                // The configured retry count is passed so the store decides which messages are
                // eligible to be sent again.
                messageBatch = NotificationStore.GetMessagesToSend(SMTPSetting.RetryAttempts);
                Logger.Information($"There are {messageBatch.Count} messages to be sent\n");
                if (messageBatch.Count == 0) return;
            }
            catch (Exception e)
            {
                Logger.Error(e, "An error occurred while trying to read the notification messages");
                System.Threading.Thread.Sleep(5000);
                return;
            }

            try
            {
                
                foreach (var message in messageBatch)
                {
                    // The delay comes before every message, including the first; with
                    // IntervalDelaySeconds = 3, each send waits 3000 ms.
                    if(SMTPSetting.IntervalDelaySeconds > 0)
                        Thread.Sleep(SMTPSetting.IntervalDelaySeconds * 1000);
                    try
                    {
                        // The check runs per message, so on an uninitialized service every message
                        // in the batch is recorded as a failure with this text.
                        if (!SMTPClientIsInitialized)
                            throw new ApplicationException("The SMTP service isn't initialzed yet. Please intialze it before attempting to send a message");
                        var mimeMessage = new MimeMessage();
                        Logger.Information($"Composing User {message.Type} message, ID = {message.Id}");
                        if (string.IsNullOrWhiteSpace(message.To))
                            throw new ApplicationException("The To field is empty. No message will be sent.");
                        Logger.Information("To = " + message.To);
                        foreach (var addr in message.To.Replace(",", ";")?.Split(';'))
                            mimeMessage.To.Add(new MailboxAddress(null, addr.Trim()));
                        
                        Logger.Information("CC = " + message.CC);
                        if (!string.IsNullOrWhiteSpace(message.CC))
                            foreach (var addr in message.CC.Replace(",", ";")?.Split(';'))
                                mimeMessage.Cc.Add(new MailboxAddress(null, addr.Trim()));

                        var from = message.From;
                        // A blank From on the message falls back to the configured sender address;
                        // when both are blank, the message fails below and nothing is sent.
                        if (string.IsNullOrWhiteSpace(message.From))
                        {
                            Logger.Information("From field is blank, using the default sender address " + SMTPSetting.SenderAddress);
                            from = SMTPSetting.SenderAddress;
                        }

                        if (string.IsNullOrWhiteSpace(from))
                            throw new ApplicationException("The From field and Sender address in SMTP settings are empty. No message will be sent.");
                        Logger.Information("From = " + from);
                        // Each sender address is also added as a Reply-To, so replies go back to
                        // the same mailboxes.
                        foreach (var addr in from.Replace(",", ";").Split(';'))
                        {
                            mimeMessage.From.Add(new MailboxAddress(null, addr.Trim()));
                            mimeMessage.ReplyTo.Add(new MailboxAddress(null, addr.Trim()));
                        }

                        Logger.Information("Subject = " + message.Subject);
                        mimeMessage.Subject = message.Subject;
                        // A null body is still sent, as an empty HTML part, instead of failing the
                        // message.
                        if (message.Body == null)
                        {
                            Logger.Information("Body = null");
                            mimeMessage.Body = new TextPart(MimeKit.Text.TextFormat.Html) { Text = "" };
                        }
                        else
                        {
                            // Only a short preview of the body is logged: a 120-character body
                            // gives chars = 50 and is logged as its first 50 characters plus
                            // "...", while a 30-character body gives chars = 30 and takes the else
                            // branch.
                            var chars = 50;
                            if (message.Body.Length <= 50)
                                chars = message.Body.Length;

                            var printString = message.Body.Substring(0, chars);
                            if (message.Body.Length != printString.Length)
                                Logger.Information("Body = " + printString + "...");
                            else
                                Logger.Information("Body = message.Body");

                            mimeMessage.Body = new TextPart(MimeKit.Text.TextFormat.Html) { Text = message.Body };
                        }

                        Logger.Information($"Attempting to send message {message.Id}.");
                        SmtpClient.Send(mimeMessage);
                        Logger.Information($"Message {message.Id} sent successfully.\n");
                        // The resolved sender, which may be the fallback address, is stored
                        // together with the success status and the send time.
                        NotificationStore.UpdateMessage(message.Id, EmailStatus.SendSuccess, null, DateTime.Now, from);
                    }
                    catch (Exception e)
                    {
                        // Any failure in composing or sending is stored with its exception text
                        // and no sender, and the loop moves on to the next message in the batch.
                        NotificationStore.UpdateMessage(message.Id, EmailStatus.SendFailure, e.Message, DateTime.Now, null);
                        Logger.Error(e, $"Message {message.Id} sending failed.\n");
                    }
                }
            }
            catch (Exception e)
            {
                // Reached only when something outside the per-message handler throws, for example
                // recording a failure itself; this ends the rest of the batch.
                Logger.Fatal(e, "An error occurred while trying to setup the SMTP client.\n");
                System.Threading.Thread.Sleep(5000);
            }
            finally
            {
                // After this the client is disposed, so a later batch or test mail needs a new
                // Initialize to create and connect a fresh client.
                SmtpClient?.Disconnect(true);
                SmtpClient?.Dispose();
                Log.CloseAndFlush();
            }
        }

        /// <summary>
        /// Sends to a single address given by the caller, without the comma or semicolon splitting
        /// used for stored messages, and returns an empty string on success or the exception text
        /// on failure.
        /// </summary>
        public string SendTestNotification(string fromAddress, string toAddress)
        {
            try
            {
                if (!SMTPClientIsInitialized)
                    throw new ApplicationException("The SMTP service isn't initialized yet. Please initialize it before attempting to send a message");

                var mimeMessage = new MimeMessage();
                Logger.Information("Composing TEST notification");
                Logger.Information("To = " + toAddress);
                mimeMessage.To.Add(new MailboxAddress(null, toAddress));
                Logger.Information("From = " + fromAddress);
                mimeMessage.From.Add(new MailboxAddress(null, fromAddress));
                Logger.Information("Subject = RenreLin Test Notification");
                mimeMessage.Subject = "RenreLin Test Notification";
                // The body reports the loaded settings and the live connection state, so a
                // received test mail shows how the client actually connected and authenticated.
                var text = $"SMTP Host = {SMTPSetting.Host}\r\n" +
                           $"SMTP Port = {SMTPSetting.Port}\r\n" +
                           $"SMTP Use SSL = {SMTPSetting.UseSSL}\r\n" +
                           $"SMTP User Name = {SMTPSetting.UserName}\r\n" +
                           $"IsAuthenticated = {SmtpClient.IsAuthenticated}\r\n" +
                           $"IsConnected = {SmtpClient.IsConnected}\r\n" +
                           $"IsEncrypted = {SmtpClient.IsEncrypted}\r\n" +
                           $"Capabilities = {SmtpClient.Capabilities}\r\n" +
                           $"SslProtocols = {SmtpClient.SslProtocols}\r\n" +
                           $"Timeout = {SmtpClient.Timeout}";
                Logger.Information("Body = " + text);
                mimeMessage.Body = new TextPart("text") { Text = text };
                Logger.Information("Attempting to send a test notification.");
                // The client stays connected after this call, unlike after a batch sent by
                // SendStoreNotifications.
                SmtpClient.Send(mimeMessage);
                Logger.Information("The test notification was sent successfully. Please check the target inbox.\n");
                return string.Empty;
            }
            catch (Exception e)
            {
                Logger.Error(e, "Sending test notification failed.\n");
                return e.Message;
            }
        }

        public void ProcessOnCompleteNotifications()
        {

            // Each listed environment is fetched again by its Id, and that full record is what the
            // process reader and ProcessService receive.
            var environments = StoreReader.GetEnvironments();
            foreach (var reportEnvironment in environments)
            {
                var environment = StoreReader.GetEnvironment(reportEnvironment.Id);
                
                //gets not processed, yet, processes. e.g.:  processes that are NotificationSent = NULL

                var notProcessedProcesses = new ProcessReader(environment).GetNotProcessedProcesses();
                // Environments with no pending processes, whether the reader returns null or an
                // empty list, are skipped.
                if (notProcessedProcesses == null || notProcessedProcesses.Count == 0) continue;
                
                foreach (Models.ProcessLogging.Process process in notProcessedProcesses)
                {
                    //If the process has finished, a call to ProcessOnCompleteNotifications happens. 
                    //Inside the method, all OnComplete notifications are generated for the process
                    //and inserted into the notification table in RenreLin DB for the Core App to consume
                    if (!process.IsRunning)
                    {
                        // A separate logger is built for each finished process, keyed by that
                        // process's environment Id.
                        var processDetailsLogger = new RenreLin.Logging.Logger(process.EnvironmentId, false);
                        ProcessService.ProcessService.ProcessOnCompleteNotifications(process.Id, environment, processDetailsLogger);
                    }
                }
            }
        }

        /// <summary>
        /// Performs OpenID discovery at the configured authority, then a client-credentials token
        /// request at the discovered token endpoint; an error at either step throws
        /// InvalidOperationException, which Initialize's catch turns into its returned error text.
        /// </summary>
        private async Task<string> GetSmtpAccessTokenAsync(CancellationToken ct = default)
        {
            using (var http = new HttpClient())
            {
                // 1) Discovery (policy: relaxed is fine here)
                var disco = await http.GetDiscoveryDocumentAsync(new DiscoveryDocumentRequest
                {
                    Address = SMTPSetting.Authority,
                    Policy = { ValidateEndpoints = false }
                }, ct).ConfigureAwait(false);

                // Discovery runs with endpoint validation turned off, so this check only catches a
                // failed or unreadable discovery response.
                if (disco.IsError)
                    throw new InvalidOperationException("Discovery failed: " + disco.Error);

                // 2) Token request using client credentials
                var req = new ClientCredentialsTokenRequest
                {
                    Address = disco.TokenEndpoint,
                    ClientId = SMTPSetting.ClientId,
                    ClientSecret = SMTPSetting.ClientSecret,
                    Scope = SMTPSetting.Scope,
                };

                var token = await http.RequestClientCredentialsTokenAsync(req, ct).ConfigureAwait(false);

                // A failed token request stops here, so an empty or missing token is never passed
                // on to the OAuth2 login.
                if (token.IsError)
                    throw new InvalidOperationException("Token request failed: " + token.Error);

                return token.AccessToken;
            }
        }
    }
}

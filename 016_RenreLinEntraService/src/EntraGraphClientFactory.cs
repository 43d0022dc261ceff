using System;
using System.Collections.Concurrent;
using System.Threading;
using Azure.Core;
using Azure.Identity;
using Microsoft.Graph;

namespace RenreLin.EntraService
{
    /// <summary>
    /// Provides a process-wide cached GraphServiceClient.
    /// </summary>
    public static class EntraGraphClientFactory
    {
        private static readonly ConcurrentDictionary<string, Lazy<GraphServiceClient>> clients = new();

        public static GraphServiceClient GetClient(string tenantId, string clientId, string clientSecret)
        {
            // The secret is part of the key, so a rotated secret gets a new client while the old
            // entry stays cached for the life of the process.
            string key = tenantId + "|" + clientId + "|" + clientSecret;
            // Lazy with ExecutionAndPublication builds only one client per key even when GetOrAdd
            // races; a losing factory creates only a Lazy that is never evaluated.
            var lazy = clients.GetOrAdd(key, _ => new Lazy<GraphServiceClient>(() =>
            {
                var options = new TokenCredentialOptions { AuthorityHost = AzureAuthorityHosts.AzurePublicCloud };
                var credential = new ClientSecretCredential(tenantId, clientId, clientSecret, options);
                var scopes = new[] { "https://graph.microsoft.com/.default" };
                return new GraphServiceClient(credential, scopes);
            }, LazyThreadSafetyMode.ExecutionAndPublication));
            return lazy.Value;
        }
    }
}

/*
 * Hands out one shared GraphServiceClient for each tenant, client, secret and domain combination,
 * built on first use with a client-secret credential against the configured authority host. The
 * concurrent dictionary together with ExecutionAndPublication laziness gives every caller using
 * the same inputs the same client instance.
 */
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

        /// <summary>
        /// Token authority host: environment variable RENRELIN_ENTRA_AUTHORITY, default the public
        /// cloud (https://login.microsoftonline.com/).
        /// </summary>
        public static readonly Uri AuthorityHost = new Uri(System.Environment.GetEnvironmentVariable("RENRELIN_ENTRA_AUTHORITY") ?? AzureAuthorityHosts.AzurePublicCloud.ToString());

        public static GraphServiceClient GetClient(string tenantId, string clientId, string clientSecret, string domain)
        {
            string key = tenantId + "|" + clientId + "|" + clientSecret + "|" + domain;
            // Under contention GetOrAdd may create more than one Lazy, but only the stored one is
            // ever evaluated, so the client is still built once per key.
            var lazy = clients.GetOrAdd(key, _ => new Lazy<GraphServiceClient>(() =>
            {
                // Instance discovery is turned off for any authority host other than the public
                // cloud.
                var options = new ClientSecretCredentialOptions { AuthorityHost = AuthorityHost, DisableInstanceDiscovery = AuthorityHost != AzureAuthorityHosts.AzurePublicCloud };
                var credential = new ClientSecretCredential(tenantId, clientId, clientSecret, options);
                var scopes = new[] { "https://graph.microsoft.com/.default" };
                // Tokens are requested for Graph's .default scope and attached only for the host
                // of domain, and requests are sent to domain plus "/v1.0"; new Uri throws here
                // unless domain is an absolute URL.
                return new GraphServiceClient(GraphClientFactory.Create(finalHandler: new System.Net.Http.HttpClientHandler()), new Microsoft.Graph.Authentication.AzureIdentityAuthenticationProvider(credential, [new Uri(domain).Host], null, true, scopes), domain + "/v1.0");
            }, LazyThreadSafetyMode.ExecutionAndPublication));
            return lazy.Value;
        }
    }
}

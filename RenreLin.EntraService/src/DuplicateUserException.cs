/*
 * Declares a custom exception type that callers can throw and catch apart from other failures.
 */
using RenreLin.Logging;
using RenreLin.Models;
using Microsoft.Graph;
using Newtonsoft.Json;
using System;
using System.IdentityModel.Tokens.Jwt;
using RenreLin.IService;
using Microsoft.Graph.Models;
using RenreLin.ProcessLogging;
using RenreLin.TALMENEXService.Pro;
using RenreLin.TALMENEXService.Ready;
using RenreLin.Helpers;

namespace RenreLin.EntraService
{
    public class DuplicateUserException : Exception
    {
        /// <summary>
        /// The only constructor takes no arguments, so it carries no message or inner exception.
        /// </summary>
        public DuplicateUserException() { }
    }
}

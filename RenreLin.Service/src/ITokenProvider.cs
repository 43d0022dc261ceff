/*
 * Declares one asynchronous operation that returns an access token string.
 */
using System.Threading.Tasks;

namespace RenreLin.Service
{
    public interface ITokenProvider
    {
        Task<string> GetAccessTokenAsync();
    }
}

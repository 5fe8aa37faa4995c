using PaiPaiSdk.Request;

namespace PaiPaiSdk
{
	/// <summary>
	/// Top Client Protocol
	/// </summary>
    public interface ITopClient
    {
        /// <summary>
        /// Invoke interfaces with request entity.
        /// </summary>
        /// <typeparam name="T">Response Entity.</typeparam>
        /// <param name="request">Api Request</param>
        /// <returns>Response Entity.</returns>
        T Execute<T>(ITopRequest<T> request) where T : TopResponse;

        /// <summary>
        /// Invoke interfaces with request entity and  session.
        /// </summary>
        /// <typeparam name="T">Response Entity.</typeparam>
        /// <param name="request">Api Request</param>
        /// <param name="session">Session</param>
        /// <returns>Response Entity.</returns>
        T Execute<T>(ITopRequest<T> request, string session) where T : TopResponse;
    }
}

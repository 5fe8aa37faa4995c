using System.Collections.Generic;
using PaiPaiSdk.Response;

namespace PaiPaiSdk.Request
{
	/// <summary>
	/// The TOP API request class.
	/// </summary>
	/// <typeparam name="T"></typeparam>
    public interface ITopRequest<T> where T : TopResponse
    {
        /// <summary>
        /// API name.
        /// </summary>
        /// <returns></returns>
        string GetApiName();

        /// <summary>
        /// Add, remove, get text parameter.
        /// </summary>
        /// <returns>Text parameter dictionary.</returns>
        IDictionary<string, string> GetParameters();
    }
}

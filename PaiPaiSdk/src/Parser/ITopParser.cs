namespace PaiPaiSdk.Parser
{
	/// <summary>
	/// Parse Protocol.
	/// </summary>
	/// <typeparam name="T"></typeparam>
    public interface ITopParser<T>
    {
        /// <summary>
        /// Entity Parser.
        /// </summary>
        /// <param name="body">Origin String Entity.</param>
        /// <returns></returns>
        T Parse(string body);
    }
}

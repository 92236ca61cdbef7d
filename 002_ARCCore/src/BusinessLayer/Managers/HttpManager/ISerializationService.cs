using System.Threading.Tasks;

namespace ARC.Core.BusinessLayer.Managers.HttpManager
{
    /// <summary>
    /// Declares methods that allow serializing and deserializing Json-structured user data.
    /// </summary>
    public interface ISerializationService
    {
        /// <summary>
        /// Convert the give JSON string to type T object.
        /// Uses the correct JSON format based on the ARC Service and User account.
        /// </summary>
        /// <param name="jsonString"></param>
        /// <returns></returns>
        Task<T> DeserializeJsonStringAsync<T>(string jsonString);

        /// <summary>
        /// Convert the give JSON string to type T object.
        /// Uses the correct JSON format based on the ARC Service and User account.
        /// </summary>
        /// <param name="jsonString"></param>
        /// <returns></returns>
        T DeserializeJsonString<T>(string jsonString);

        /// <summary>
        /// Convert the model object to JSON structured object.
        /// Must pass in an object instead of a type as T since .NET can make assumptions about the type of
        /// "object" but not so when evaluating a type.
        /// </summary>
        /// <param name="modelObject">An object of a model type which will need to be serialized before sending over the wire.</param>
        /// <param name="useCustomConverter">Determines if a custom converter should be used for arrays or individuals.</param>
        /// <returns></returns>
        Task<string> SerializeJsonStringAsync(object modelObject, bool useCustomConverter = false);

        /// <summary>
        /// Convert the model object to JSON structured object.
        /// Must pass in an object instead of a type as T since .NET can make assumptions about the type of
        /// "object" but not so when evaluating a type.
        /// </summary>
        /// <param name="modelObject">An object of a model type which will need to be serialized before sending over the wire.</param>
        /// <param name="useCustomConverter">Determines if a custom converter should be used for arrays or individuals.</param>
        /// <returns></returns>
        string SerializeJsonString(object modelObject, bool useCustomConverter = false);
    }
}

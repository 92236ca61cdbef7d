/*
 * Wraps Newtonsoft Json.NET with sync and Task-based variants that share one private path each for
 * serializing and deserializing. Errors are never thrown from that path. Deserialize returns
 * default(T) and Serialize returns null instead, so callers must check results. The async methods
 * only move the same work onto a task.
 */
using Autofac;
using static Common.Core.IoC;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace ARC.Core.BusinessLayer.Managers.HttpManager
{
    public class SerializationService : ISerializationService
    {
        private const string LogTag = "SerializationService";

        public SerializationService()
        {
        }

        public Task<T> DeserializeJsonStringAsync<T>(string jsonString)
        {
            // Runs the parse on a task scheduled by the default TaskScheduler, with no
            // cancellation support.
            return Task.Factory.StartNew(() =>
            {
                return Deserialize<T>(jsonString);
            });
        }

        public T DeserializeJsonString<T>(string jsonString)
        {
            return Deserialize<T>(jsonString);
        }

        public string SerializeJsonString(object modelObject, bool useCustomConverter = false)
        {
            if (useCustomConverter)
            {
                throw new NotImplementedException();
            }

            return Serialize(modelObject);
        }

        public Task<string> SerializeJsonStringAsync(object modelObject, bool useCustomConverter = false)
        {
            if (useCustomConverter)
            {
                throw new NotImplementedException();
            }

            return Task.Factory.StartNew(() =>
            {
                return Serialize(modelObject);
            });
        }

        /// <summary>
        /// Swallows every parse exception. A reference type T comes back null and a value type
        /// comes back zeroed, so bad input looks the same as JSON null.
        /// </summary>
        private T Deserialize<T>(string jsonString)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(jsonString);
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// Returns null on any serializer exception, for example a self-referencing object graph.
        /// </summary>
        private string Serialize(object modelObject)
        {
            try
            {
                return JsonConvert.SerializeObject(modelObject);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}

/*
 * Stores objects as JSON text files using Newtonsoft.Json and reads them back, with two virtual
 * hooks that let a subclass change the text on its way to and from disk. SaveToFile serialises,
 * runs ProcessWriteText and overwrites the file. Both LoadFromFile overloads read through
 * GetFileContent, which applies ProcessReadText only when the file exists. A missing or empty file
 * yields a freshly constructed T from the generic overload and null from the Type-based one.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace CytaNor.AccountsBridge.BusinessLogic.Helpers
{
    public class JsonReadWriter : IJsonReadWriter
    {
        public void SaveToFile<T>(T item, string fileName)
        {
            // Serialise the data
            string json = JsonConvert.SerializeObject(item);

            // allow post process of text
            json = ProcessWriteText(json);

            // Save the file...
            File.WriteAllText(fileName, json);
        }

        /// <summary>
        /// Returns the text unchanged; an override that alters it needs a matching ProcessReadText
        /// override so that loads see JSON again.
        /// </summary>
        public virtual string ProcessWriteText(string json)
        {
            return json;
        }

        public virtual string ProcessReadText(string text)
        {
            return text;
        }

        public T LoadFromFile<T>(string fileName) where T : new()
        {
            T item = new T();

            string data = GetFileContent(fileName);
            if ((data != null) && (data.Length > 0))
            {
                item = JsonConvert.DeserializeObject<T>(data);
            }

            return item;
        }

        private string GetFileContent(string fileName)
        {
            string data = null;
            if (File.Exists(fileName))
            {
                string content = File.ReadAllText(fileName);
                data = ProcessReadText(content);
            }
            return data;
        }

        public object LoadFromFile(string fileName, Type targetType)
        {
            string content = GetFileContent(fileName);
            if ((content != null) && (content.Length > 0))
            {
                return JsonConvert.DeserializeObject(content, targetType);
            }
            else
            {
                return null;
            }
        }

        protected void DeleteFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
        }

    }
}

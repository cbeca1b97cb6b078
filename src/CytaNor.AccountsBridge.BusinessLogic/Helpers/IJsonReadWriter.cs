/*
 * Saves an object to a file and loads it back, either by generic type or by a runtime Type.
 */
using System;

namespace CytaNor.AccountsBridge.BusinessLogic.Helpers
{
    public interface IJsonReadWriter
    {
        void SaveToFile<T>(T item, string fileName);

        T LoadFromFile<T>(string fileName) where T : new();
        object LoadFromFile(string fileName, Type targetType);
    }
}

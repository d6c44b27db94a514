using System;

namespace com.oblavel.constellation.offline.license.tool.json
{
    public static class RequestTypeExtensions
    {
        /// <summary>
        /// Create a <see cref="RequestType"/> from a string.
        /// </summary>
        /// <param name="name">The string to convert to a RequestType. Must be lowercase.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentException"></exception>
        public static RequestType FromString(string name) {
            // The match is case sensitive and exact, so "Activation" or a null name throws.
            switch (name) {
                case "activation":
                    return RequestType.Activation;
                case "deactivation":
                    return RequestType.Deactivation;
                default:
                    throw new ArgumentException("Unknown request type " + name);
            }
        }

        /// <summary>
        /// Create a <see cref="RequestType"/> from a string, as an extension method.
        /// </summary>
        /// <param name="requestType">The RequestType to apply the extension method to.</param>
        /// <param name="name">The string to convert to a RequestType. Must be lowercase.</param>
        /// <returns></returns>
        /// <exception cref="ArgumentException"></exception>
        public static RequestType FromString(this RequestType requestType, string name) {
            return FromString(name);
        }
    }
}

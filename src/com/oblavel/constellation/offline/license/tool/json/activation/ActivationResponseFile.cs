using System.Runtime.Serialization;
using static com.oblavel.constellation.offline.license.tool.json.RequestTypeExtensions;
using com.oblavel.constellation.offline.license.tool.utilities;


/**
 * Activation Response File support for deserialising a json object that was written to disk by
 * the server response. This file is meant to be read to take offline action to complete the transaction
 * with the server. The response is the encryptedPayload and needs to be read by the offline utility.
 */
namespace com.oblavel.constellation.offline.license.tool.json.activation
{
    [DataContract]
    public class ActivationResponseFile
    {
        /// <summary>
        /// The indicator of the type of this response
        /// </summary>
        public string ResponseType => responseType;

        /// <summary>
        /// The field initializer does not run when DataContractJsonSerializer creates the object,
        /// so a deserialized file lacking responseType leaves it null rather than "activation".
        /// </summary>
        [DataMember(Name = "responseType")] private readonly string responseType = "activation";

        /// <summary>
        /// The product key with the server returned in the response
        /// </summary>
        public string ProductKey => productKey;

        [DataMember(Name = "productKey")] private readonly string productKey;


        /// <summary>
        /// The encrypted response to be read by the offline utility
        /// </summary>
        public string EncryptedPayload => encryptedPayload;

        [DataMember(Name = "encryptedPayload")]
        private readonly string encryptedPayload;

        /// <summary>
        /// Both arguments default to null, and null members are still written as JSON null.
        /// </summary>
        public ActivationResponseFile(
            string productKey = null,             
            string encryptedPayload = null)
        {
            this.productKey = productKey;
            this.encryptedPayload = encryptedPayload;
        }
    }
}

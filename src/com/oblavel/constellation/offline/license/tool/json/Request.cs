/*
 * Holds the six string fields of an offline activation request as a data contract, so
 * DataContractJsonSerializer can read or write them as JSON under the names given below. Values
 * arrive through the constructor or through deserialization, and are read back only through the
 * properties. The request type is stored as a raw string and becomes a RequestType only when its
 * property is read. Equality, hashing and ToString all go through the properties.
 */
using System.Runtime.Serialization;
using static com.oblavel.constellation.offline.license.tool.json.RequestTypeExtensions;
using com.oblavel.constellation.offline.license.tool.utilities;


/**
 * Request class to support serializing a json object that can be written to disk and read
 * for the offline activation process.
 */
namespace com.oblavel.constellation.offline.license.tool.json
{
    [DataContract]
    public class Request
    {
        /// <summary>
        /// The DataMember names set the JSON keys. When reading, the serializer fills these private
        /// readonly fields directly and does not call the constructor.
        /// </summary>
        [DataMember(Name = "productKey")] private readonly string productKey;
        [DataMember(Name = "generatedBy")] private readonly string generatedBy;
        [DataMember(Name = "productName")] private readonly string productName;
        [DataMember(Name = "creationDate")] private readonly string creationDate;
        [DataMember(Name = "encryptedPayload")] private readonly string encryptedPayload;
        [DataMember(Name = "requestType")] private readonly string requestType;
        
        public string ProductKey => productKey;
        public string GeneratedBy => generatedBy;
        public string ProductName => productName;
        public string CreationDate => creationDate;
        public string EncryptedPayload => encryptedPayload;
        /// <summary>
        /// This is converted on every read. A null value, or any value other than "activation" or
        /// "deactivation", throws ArgumentException here.
        /// </summary>
        public RequestType RequestType => FromString(requestType);

        public Request(
            string productKey = null, 
            string generatedBy = null, 
            string productName = null, 
            string creationDate = null, 
            string encryptedPayload = null, 
            string requestType = null)
        {
            this.productKey = productKey;
            this.generatedBy = generatedBy;
            this.productName = productName;
            this.creationDate = creationDate;
            this.encryptedPayload = encryptedPayload;
            this.requestType = requestType;
        }

        public override bool Equals(object obj)
        {
            // Comparing GetType means an instance of a subclass never equals a plain Request.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }

            var o = (obj as Request);
            // RequestType is compared here, so Equals throws when this instance holds an unknown
            // request type.
            return Equals(ProductKey, o.ProductKey)
                   && Equals(GeneratedBy, o.GeneratedBy)
                   && Equals(ProductName, o.ProductName)
                   && Equals(CreationDate, o.CreationDate)
                   && Equals(EncryptedPayload, o.EncryptedPayload)
                   && Equals(RequestType, o.RequestType);
        }

        public override int GetHashCode()
        {
            // Hashes the same fields as Equals, so equal requests get equal hashes. Null fields
            // add 0.
            return this.HashFields(ProductKey, GeneratedBy, ProductName, CreationDate, EncryptedPayload, RequestType);
        }

        public override string ToString()
        {
            // Doubled braces print literal braces. RequestType prints the enum name, such as
            // Activation, not the lowercase JSON value.
            return
                $"{{\"RequestType\":\"{RequestType}\",\"ProductKey\":\"{ProductKey}\",\"generatedBy\":\"{GeneratedBy}\",\"productName\":\"{ProductName}\",\"creationDate\":\"{CreationDate}\",\"encryptedPayload\":\"{EncryptedPayload}\"}}";
        }
    }
}

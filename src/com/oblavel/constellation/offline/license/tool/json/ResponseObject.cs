using System;
using System.Runtime.Serialization;
using com.oblavel.constellation.offline.license.tool.utilities;

namespace com.oblavel.constellation.offline.license.tool.json
{
	/// <summary>
	/// Object representing the successful Response of an offline license content
	/// creation operation.
	/// </summary>
	[DataContract]
	public sealed class ResponseObject : IEquatable<ResponseObject>
	{
		/// <summary>
		/// DataContractSerializer sets this field by its JSON key "encryptedPayload" without
		/// calling the constructor.
		/// </summary>
		[DataMember(Name = "encryptedPayload")]
		private readonly String encryptedPayload;

		/// <summary>
		/// Property for accessing the encrypted Offline License content.
		/// </summary>
		public String EncryptedPayload
		{
			get
			{
				return encryptedPayload;
			}
		}

		/// <summary>
		/// Constructor for creating a Response Object objects.
		/// </summary>
		/// <param name="encryptedPayload">The encrypted Offline License content!</param>
		public ResponseObject(String encryptedPayload = null)
		{
			this.encryptedPayload = encryptedPayload;
		}

		public override Boolean Equals(Object obj)
		{
			return Equals(obj as ResponseObject);
		}

		/// <summary>
		/// Check if this Response Object object is equal to another Response Object
		/// object.
		/// </summary>
		/// <param name="obj">The other Response Object object!</param>
		/// <returns>True if the objects are equal, false otherwise!</returns>
		public Boolean Equals(ResponseObject obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}

			// Two null payloads compare equal here.
			return Object.Equals(EncryptedPayload, obj.EncryptedPayload);
		}

		public override Int32 GetHashCode()
		{
			return this.HashFields(EncryptedPayload);
		}

		public override String ToString()
		{
			// A null payload prints as an empty string: {"EncryptedPayload":""}.
			return "{\"EncryptedPayload\":\"" + EncryptedPayload + "\"}";
		}
	}
}

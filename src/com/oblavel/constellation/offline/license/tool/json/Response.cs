using System;
using System.Linq;
using System.Runtime.Serialization;
using com.oblavel.constellation.offline.license.tool.utilities;

namespace com.oblavel.constellation.offline.license.tool.json
{
	/// <summary>
	/// Object representing the Response of an offline license content creation.
	/// </summary>
	[DataContract]
	public sealed class Response : IEquatable<Response>
	{
		/// <summary>
		/// DataContractSerializer fills these readonly fields directly without running the
		/// constructor, so the Name values must match the JSON keys "status", "object" and
		/// "messages".
		/// </summary>
		[DataMember(Name = "status")]
		private readonly String status;
		[DataMember(Name = "object")]
		private readonly ResponseObject responseObject;
		[DataMember(Name = "messages")]
		private readonly String[] messages;

		/// <summary>
		/// The status of the response; this will either be "success" or "exception".
		/// If "success", it will return an Response Object containing the encrypted
		/// license content in the member accessible through the Encrypted Payload
		/// property.
		/// If "exception", it will return an array of Message containing any error
		/// messages developed as a result of the operation.
		/// </summary>
		public string Status
		{
			get
			{
				return status;
			}
		}

		/// <summary>
		/// Property for accessing the Response Object containing the encrypted Offline
		/// License content.
		/// </summary>
		public ResponseObject Object
		{
			get
			{
				return responseObject;
			}
		}

		/// <summary>
		/// Property for accessing any exception thrown as a part of the operation.
		/// </summary>
		public String[] Messages
		{
			get
			{
				return messages;
			}
		}

		/// <summary>
		/// Constructor for creating a Response objects.
		/// </summary>
		/// <param name="status">Response Status: "success" or "exception"!</param>
		/// <param name="responseObject">The Offline License object!</param>
		/// <param name="messages">Any exception that may have occured!</param>
		public Response(String status = null, ResponseObject responseObject = null, String[] messages = null)
		{
			this.status = status;
			this.responseObject = responseObject;
			this.messages = messages;
		}

		public override Boolean Equals(Object obj)
		{
			return Equals(obj as Response);
		}

		/// <summary>
		/// Check if this Response object is equal to another Response object.
		/// </summary>
		/// <param name="obj">The other Response object!</param>
		/// <returns>True if the objects are equal, false otherwise!</returns>
		public Boolean Equals(Response obj)
		{
			if (obj == null || GetType() != obj.GetType())
			{
				return false;
			}

			// Messages match only when both are null or both hold the same strings in the same
			// order; a null array and an empty array are not equal.
			Boolean MessagesEqual = ((Messages != null) &&
											(obj.Messages != null) &&
											Messages.SequenceEqual(obj.Messages)) ||
											(Messages == null && obj.Messages == null);

			// object.Equals treats two nulls as equal, so a missing status or object on both sides
			// still compares equal.
			return object.Equals(Status, obj.Status) &&
						object.Equals(Object, obj.Object) && MessagesEqual;
		}

		public override Int32 GetHashCode()
		{
			// Hashes the same three fields that Equals compares; the messages by their contents,
			// as Equals compares them.
			return this.HashFields(Status, Object, Messages == null ? 0 : this.HashFields(Messages));
		}

		public override String ToString()
		{
			String messages = "";

			// A null array prints as an empty list, "messages":[].
			if (Messages != null)
			{
				// Each message is quoted, so {"a","b"} becomes "a","b".
				String commaSepMessage = String.Join("\",\"", Messages);
				messages = "\"" + commaSepMessage + "\"";
			}

			// Doubled braces are literal braces in String.Format; the Object prints its own braces,
			// and a null Object prints as "object":{}.
			return String.Format("{{\"status\":\"{0}\",\"object\":{1},\"messages\":[{2}]}}",
									Status, Object != null ? Object.ToString() : "{}", messages);
		}
	}
}

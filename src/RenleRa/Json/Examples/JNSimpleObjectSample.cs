using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using UnityEngine;

// Example of using Json.Net with Unity
// Serialize/Deserialize/Base64 encode/Base64 decode

namespace RenleRa.Json.Examples
{
	/// <summary>
	/// Example of using Json.Net with Unity to perform basic serialization
	/// </summary>
	public class JNSimpleObjectSample
	{
		/// <summary>
		/// Round trip through JSON text with default settings. The enum is written as its number,
		/// and the logged list count is 4.
		/// </summary>
		public void Sample()
		{
			// Create a sample class
			var model = new JNSimpleObjectModel 
			{ 
				IntValue = 5, 
				FloatValue = 4.98f, 
				StringValue = "Simple Object", 
				IntList = new List<int>{4,7,25,34}, 
				ObjectType = JNObjectType.BaseClass 
			};

            string value = JsonConvert.SerializeObject(model);

            // Run the deserializer
            JNSimpleObjectModel result = JsonConvert.DeserializeObject<JNSimpleObjectModel>(value);

			// Verify the count is right
			Debug.Log(result.IntList.Count);
		}
	}

    public class JNBsonSample
    {
        /// <summary>
        /// The same model round-tripped through binary BSON, with the bytes logged as base64.
        /// </summary>
        public void Sample()
        {
            // Create a sample class
            var model = new JNSimpleObjectModel
            {
                IntValue = 5,
                FloatValue = 4.98f,
                StringValue = "Simple Object",
                IntList = new List<int> { 4, 7, 25, 34 },
                ObjectType = JNObjectType.BaseClass
            };

            // Declared outside the using blocks so the bytes outlive the first stream and feed the
            // second.
            byte[] data = new byte[0];

            // Serialize the model to a memory stream
            using (MemoryStream ms = new MemoryStream())
            {
                // Serialize our model with the BSON Writer
                using (BsonWriter writer = new BsonWriter(ms))
                {
                    // The writer is disposed at the end of its block, flushing everything into ms
                    // before ToArray reads it.
                    JsonSerializer seralizer = new JsonSerializer();
                    seralizer.Serialize(writer, model);
                }

                // Convert the stream to a byte array
                data = ms.ToArray();

                // Convert the data to a base 64 string
                string b64 = System.Convert.ToBase64String(data);
                Debug.Log(b64);
            }

            // Save the result in the returnModel variable
            JNSimpleObjectModel returnModel; 

            // Reads the bytes back from the byte array and deserialize it with the Bson Reader
            using (MemoryStream ms = new MemoryStream(data))
            {
                // The root written was an object, so a default BsonReader reads it back.
                using (BsonReader jreader = new BsonReader(ms))
                {
                    JsonSerializer seralizer = new JsonSerializer();
                    // returnModel is checked before use, so a failed read logs nothing.
                    returnModel = seralizer.Deserialize<JNSimpleObjectModel>(jreader);
                }
            }

            // Write a value so we know it worked
            if (returnModel != null) Debug.Log(returnModel.StringValue);
            
        }
    }
	

	/// <summary>
	/// Simple object model.
	/// </summary>
	public class JNSimpleObjectModel
	{
		/// <summary>
		/// Small int property.
		/// </summary>
		public int IntValue { get; set; }

		/// <summary>
		/// Test property.
		/// </summary>
		/// <value>The float value.</value>
		public float FloatValue { get; set; }

		/// <summary>
		/// Test property
		/// </summary>
		/// <value>The string value.</value>
		public string StringValue { get; set; }

		/// <summary>
		/// Int collection property.
		/// </summary>
		/// <value>The int list.</value>
		public List<int> IntList { get; set; }

		/// <summary>
		/// Enum property.
		/// </summary>
		/// <value>The type of the object.</value>
		public JNObjectType ObjectType { get; set; }
	}

	/// <summary>
	/// Json.NET writes the inherited public properties too, so this serializes six properties.
	/// </summary>
	public class JNSubClassModel : JNSimpleObjectModel
	{
		public string SubClassStringValue { get; set; }
	}
}

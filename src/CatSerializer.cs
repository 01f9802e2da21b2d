/*
 * Holds the cat list and the time the snapshot was made, for XML serialisation.
 */
using UnityEngine;
using System.Xml.Serialization;
using System;
using System.Collections.Generic;

public class CatSerializer{

	public List<Cat> catData {get;set;}

	/// <summary>
	/// XmlSerializer requires a parameterless constructor.
	/// </summary>
	public CatSerializer()
	{
	}

	public CatSerializer(List<Cat> cats)
	{
		catData = cats;
		appPauseTime = DateTime.Now;
	}

	public DateTime appPauseTime {get;set;}
}

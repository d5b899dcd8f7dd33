/*
 * Holds one keyed value of int, string or float type. Each constructor stores the value in its
 * matching field and sets dataType, so readers know which field to use.
 */
using UnityEngine;

public class SocialData {	
	public enum DataType{Int, String, Float};
	
	public string key;
	public int intValue;
	public string stringValue;
	public float floatValue;
		
	public DataType dataType;
	
	public SocialData(string key, string value)
	{
		this.key = key;
		this.stringValue = value;
		this.dataType = DataType.String;
	}	
	
	public SocialData(string key, int value)
	{
		this.key = key;
		this.intValue = value;
		this.dataType = DataType.Int;
	}
	
	public SocialData(string key, float value)
	{
		this.key = key;
		this.floatValue = value;
		this.dataType = DataType.Float;
	}	
}

/*
 * Finds, by reflection over the running assembly, the class tagged with SDKAttribute for a given
 * platform. It hands back that class's one-string constructor together with the tag's version, so
 * a caller can build that platform's integration object.
 */
using UnityEngine;
using System;
using System.Reflection;
 
[System.AttributeUsage(System.AttributeTargets.Class)]
public class SDKAttribute: Attribute
{
	private string platform;
	private string version;
	
	public SDKAttribute(string _platform, string _version)
	{
		platform = _platform;
		version = _version;
	}
	
	public string Platform 
	{
		get
		{
			return platform;
		}
	}
	
	public string Version
	{
		get
		{
			return version;
		}
	}
}
 
public struct DGConstructorInfo
{
	public ConstructorInfo ci;
	public string version;
 
	public DGConstructorInfo (ConstructorInfo _constructorInfo, string _version)
	{
		ci = _constructorInfo;
		version = _version;
	}
}
 
public class SDKFormater
{
	/// <summary>
	/// Returns the first type whose SDKAttribute Platform equals the argument, compared as
	/// case-sensitive strings. ci is null if that type has no public constructor taking a single
	/// string, and no match gives a null ci with version "0.0".
	/// </summary>
	public static DGConstructorInfo getSDKConstructor(string platform)
	{
        Assembly asmb = Assembly.GetExecutingAssembly();
        Type[] typeArray = asmb.GetTypes();
 
		foreach(Type t in typeArray) 
		{
			SDKAttribute da = Attribute.GetCustomAttribute (t, typeof(SDKAttribute), true) as SDKAttribute;
	     		if (da == null)
	     		{
	       			continue;
	     		}
	     
	     		if (da.Platform == platform)
	     		{
	       			ConstructorInfo ctorInfo = t.GetConstructor(new Type[] { typeof(string) });
	       			return new DGConstructorInfo(ctorInfo, da.Version);
	     		}
	   	}
		
		return new DGConstructorInfo(null, "0.0");
	}
}

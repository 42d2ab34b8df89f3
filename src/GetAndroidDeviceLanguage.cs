/*
 * Queries the default Java locale through Unity's Android bridge, returning a placeholder string
 * whenever the call throws.
 */
using UnityEngine;
public class GetAndroidDeviceLanguage : SingletonTample<GetAndroidDeviceLanguage>
{

/// <summary>
/// Fallback returned only by GetCountry; it is public and static, so any caller can change it.
/// </summary>
public static string ErrorContry ="none";
/// <summary>
/// Shared fallback for both language methods, so changing it affects both.
/// </summary>
public static string ErrorLanguage ="none";



	public GetAndroidDeviceLanguage ()
	{
	}

	public static string GetCountry()
	{	

	try
	{
			using AndroidJavaClass androidLocale = new AndroidJavaClass("java.util.Locale");
			using AndroidJavaObject locale = androidLocale.CallStatic<AndroidJavaObject>("getDefault");
			// The using declarations dispose both Java handles on return, including when an
			// exception is thrown.
			return locale.Call<string>("getCountry");
		}catch(System.Exception)
		{
			return ErrorContry;
		}

	 }

	 public static string GetLanguage()
	{
		try
			{
			using AndroidJavaClass androidLocale = new AndroidJavaClass("java.util.Locale");
			using AndroidJavaObject locale = androidLocale.CallStatic<AndroidJavaObject>("getDefault");
			return locale.Call<string>("getLanguage");
		}catch(System.Exception)
		{
			return ErrorLanguage;
		}		
	}




	public static string GetISO3Language()
	{
		try
		{
			using AndroidJavaClass androidLocale = new AndroidJavaClass("java.util.Locale");
			using AndroidJavaObject locale = androidLocale.CallStatic<AndroidJavaObject>("getDefault");
			// Java throws here when the locale has no three-letter code, which also yields the
			// fallback.
			return locale.Call<string>("getISO3Language");
		}catch(System.Exception)
		{
			return ErrorLanguage;
		}		
	}



}

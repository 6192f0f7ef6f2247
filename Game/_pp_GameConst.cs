/*
 * String keys and one flag for in-app purchases: product lifetimes, product kinds, keys for
 * store-specific purchase data, and the battle reward currency.
 */
using UnityEngine;

internal static class PP_ProductLifeType
{
	public const string CONSUMABLE = "CONSUMABLE";
	public const string SUBSCRIPTION = "SUBSCRIPTION";
	public const string NONCONSUMABLE = "NONCONSUMABLE";
}

internal static class ProductType
{
	public const string APP = "APP"; 
	public const string VCASH = "VCASH"; 
}

internal static class PurchaseExtraInfoConsts
{
	public const string REQUIRED_INVOLVE_PP_SERVER = "involve_server"; 
	
	public const string MOP_APP_ID = "mopAppId";
	
	public const string GOOGLE_OPTIONAL_PUBLIC_KEY = "public_key";
	
	/// <summary>
	/// The TStore, Olleh and OZ ids share one key string.
	/// </summary>
	public const string TSTORE_APPLICATION_ID = "app_id";
	
	public const string OLLEH_APPLICATION_ID = "app_id";
	
	public const string OZ_APPLICTION_ID = "app_id";
}

public struct GameDefines {
	/// <summary>
	/// As a const, the value is compiled into each place that reads it.
	/// </summary>
	public const bool IS_GOLD_BATTLE_REWARD   = true;		// 전투보상(true : 골드보상, false : 보석보상)

}

/*
 * Keeps player records per seat in one static list that every caller shares, read and written by
 * seat index. A seat must already be in playerData before its getters or setters are used; an
 * index out of range throws ArgumentOutOfRangeException. Coins are held as strings.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class PlayerData  {
	private string name{get; set; }
	private string id { get; set; }
	private string coins{ get; set; }
	private Texture2D image{ get; set; }
	
	
	public PlayerData(string name,string Id,string coins,Texture2D image)
	{
		this.name = name;
		this.id = Id;
		this.coins = coins;
		this.image = image;
		
	}
	public static IList<PlayerData> playerData= new List <PlayerData>();
	
	public static string getName(int index)
	{
		return playerData [index].name;
	}
	public static string getId(int index)
	{
		return playerData [index].id;
	}
	public static string getCoins(int index)
	{
		return playerData [index].coins;
	}
	public static Texture2D getTexture2D(int index)
	{
		return playerData [index].image;
	}
	public static void setName(int index,string name)
	{
		playerData [index].name = name;
	}
	public static void setCoins(int index,string coins)
	{
		playerData [index].coins = coins;
	}
	public static void setId(int index, string id)
	{
		playerData [index].id = id;
	}
	public static void setTexture(int index,Texture2D imageTexture)
	{
		playerData [index].image = imageTexture;
	}
	
	
}

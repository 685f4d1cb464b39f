/*
 * Team record: id, ad, ad2 and a logo texture, which Game fills from its data file.
 */
using UnityEngine;

public class DataTeam
{
	public int id;
	public string ad;
	public string ad2;
	public Texture logo;
}

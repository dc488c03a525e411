/*
 * Serializable holder for money, high score and purchased medaroid ids.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SecuredData
{
	public int money;
	public int hightScore;
	public List<int> purchasedMedaroidsId = new List<int>();
}

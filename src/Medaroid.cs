/*
 * Serializable record for one medaroid: its stats, rarity, gacha weight, price, score and whether
 * the player owns it.
 */
using UnityEngine;
using System;

[Serializable]
public class Medaroid {
	public int id;
	public int size;
	public int weight;
	public int speed;
	public int power;
	public int rarelity;
	public float gachaPercent;
	public int money;
	public int score;
	public bool isPurchased;
	// 元ネタ(原作)
	public string origin = "スイカ";
	// その他の名称
	public string name = "スイペッペ";
	// 公式説明（商品説明）
	public string description = "種をペッペと吐き出し割られる運命に抗う孤独な夏の風物詩";
}

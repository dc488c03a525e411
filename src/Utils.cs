using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Save-file encryption and the clock readings that the reminders and the share reward use.
/// </summary>
public class Utils
{
	/// <summary>
	/// AES under a key derived from the given one; a fresh IV leads the Base64 text.
	/// </summary>
	public static string Encrypt(string data, string key)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
			byte[] plain = Encoding.UTF8.GetBytes(data);
			byte[] cipher = aes.EncryptCbc(plain, aes.IV);
			byte[] all = new byte[aes.IV.Length + cipher.Length];
			aes.IV.CopyTo(all, 0);
			cipher.CopyTo(all, aes.IV.Length);
			return Convert.ToBase64String(all);
		}
	}

	public static string Decrypt(string data, string key)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(key));
			byte[] all = Convert.FromBase64String(data);
			byte[] iv = new byte[16];
			Array.Copy(all, iv, 16);
			byte[] plain = aes.DecryptCbc(new ReadOnlySpan<byte>(all, 16, all.Length - 16), iv);
			return Encoding.UTF8.GetString(plain);
		}
	}

	/// <summary>
	/// Today as yyyyMMdd, e.g. 20261214.
	/// </summary>
	public static int GetCurrentDate()
	{
		return int.Parse(DateTime.Now.ToString("yyyyMMdd"));
	}

	public static int GetCurrentHour()
	{
		return DateTime.Now.Hour;
	}

	/// <summary>
	/// The hour of the day, hours from now.
	/// </summary>
	public static int GetNextHours(int hours)
	{
		return DateTime.Now.AddHours(hours).Hour;
	}

	/// <summary>
	/// The hour of the day, hours after the app started secondsSinceStart seconds ago.
	/// </summary>
	public static int GetNextHours(int hours, int secondsSinceStart)
	{
		return DateTime.Now.AddSeconds(-secondsSinceStart).AddHours(hours).Hour;
	}
}

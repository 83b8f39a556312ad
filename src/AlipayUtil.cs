/*
 * Inserts 'M' at index 10 and then 'N' at index 20 when the text is long enough, and Restore
 * removes both again.
 */
using System.Text;

public class AlipayUtil
{
	/// <summary>
	/// 混淆
	/// </summary>
	/// <param name="content"></param>
	/// <returns></returns>
	public static string Obscure(string content)
	{
		var sb = new StringBuilder(content);
		if (sb.Length > 10)
		{
			sb.Insert(10, 'M');
		}
		if (sb.Length > 20)
		{
			sb.Insert(20, 'N');
		}
		return sb.ToString();
	}
	/// <summary>
	/// 还原
	/// </summary>
	/// <param name="content"></param>
	/// <returns></returns>
	public static string Restore(string content)
	{
		var sb = new StringBuilder(content);
		// Removal runs in reverse order so that index 10 still holds the 'M'. For example, 25
		// characters become 27 and then return to 25.
		if (sb.Length > 20)
		{
			sb.Remove(20, 1);
		}
		if (sb.Length > 10)
		{
			sb.Remove(10, 1);
		}
		return sb.ToString();
	}
}

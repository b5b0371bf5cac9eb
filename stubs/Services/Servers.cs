// Plain stand-ins of the servers the game reaches with WWW, answered in-process: the game's own server
// (panicinvegas/: updatefbdata.php keeps each uid's level reached, getfriends.php answers uid:level for every
// other uid, joined by %) and Facebook's profile pictures (a blank placeholder picture for any id).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;

public class GameServer
{
	readonly Dictionary<string, string> levelsReached = new Dictionary<string, string>();

	public byte[] Answer(Uri url)
	{
		var query = HttpUtility.ParseQueryString(url.Query);
		string uid = query["uid"], answer = "";
		if (url.AbsolutePath == "/panicinvegas/updatefbdata.php")
		{
			levelsReached[uid] = query["levelreached"];
		}
		if (url.AbsolutePath == "/panicinvegas/getfriends.php")
		{
			answer = string.Join("%", levelsReached.Where(player => player.Key != uid).Select(player => player.Key + ":" + player.Value));
		}
		Console.WriteLine("[GameServer] " + url.AbsolutePath + " for " + uid + ": '" + answer + "'");
		return Encoding.UTF8.GetBytes(answer);
	}
}

public static class FacebookPictures
{
	// A plain bitmap (PBM) of one white pixel.
	public static byte[] Answer(Uri url) => Encoding.ASCII.GetBytes("P1 1 1 0");
}

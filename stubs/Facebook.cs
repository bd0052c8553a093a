// Stand-in for the Facebook SDK (a sign-in service): signs in the test user that fb_user.json
// beside the build holds, whose picture is a file beside it.
using System;
using System.IO;
using System.Text.Json.Nodes;

public class FBResult
{
	public string Text;
}

public static class FB
{
	public static string userFile = Path.Combine(AppContext.BaseDirectory, "fb_user.json");
	public static bool IsLoggedIn { get; private set; }

	public static void Login(string scope, Action<FBResult> callback)
	{
		IsLoggedIn = File.Exists(userFile);
		callback(new FBResult());
	}

	public static void Logout()
	{
		IsLoggedIn = false;
	}

	// Answers "/me" with the test user's profile.
	public static void API(string query, Action<FBResult> callback)
	{
		JsonNode me = JsonNode.Parse(File.ReadAllText(userFile));
		me["picture"] = new Uri(Path.Combine(Path.GetDirectoryName(userFile), (string)me["picture"])).AbsoluteUri;
		callback(new FBResult { Text = me.ToJsonString() });
	}
}

// Stand-in for the umeng share SDK (namespace umeng): the share service is not rebuilt, so its settings go
// nowhere and a share reports back at once that nothing was shared.
namespace umeng
{
	public enum Platform { SINA, WEIXIN, WEIXIN_CIRCLE, TENCENT_WEIBO, QZONE, QQ }

	public static class Social
	{
		public delegate void ShareDelegate(Platform platform, int stCode, string errorMsg);

		/// <summary>The status code of a share that did not happen (a share that worked gives 200).</summary>
		public const int NotShared = -1;

		public static void SetAppKey(string key) { }

		public static void SetQQAppIdAndAppKey(string appId, string key) { }

		public static void SetWechatAppId(string appId) { }

		public static void SetTargetUrl(string url) { }

		public static void OpenShareWithImagePath(Platform[] platforms, string text, string imagePath, ShareDelegate callback)
		{
			if (callback == null) return;
			Platform platform = platforms != null && platforms.Length > 0 ? platforms[0] : Platform.SINA;
			callback(platform, NotShared, "sharing is not available: the umeng share service is not part of this build");
		}
	}
}

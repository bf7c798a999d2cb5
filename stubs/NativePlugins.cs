/*
 * Stand-in for the Voxel Busters Native Plugins: only the members the game calls, written from
 * how the game uses them. Nothing reaches a real service: game services sign in and out at once,
 * sharing prints what would be sent, the media library copies the image into a "gallery" folder
 * under UnityEngine.Application.persistentDataPath, and review requests are printed. Every
 * callback is called straight away, before the calling method returns.
 */
using System.IO;

namespace VoxelBusters.Utility
{
	// A file URL; it only keeps the path it was made from.
	public class URL
	{
		private readonly string path;

		private URL (string path)
		{
			this.path = path;
		}

		public string Path {
			get { return path; }
		}

		public static URL FileURLWithPath (string path)
		{
			return new URL (path);
		}

		public override string ToString ()
		{
			return "file://" + path;
		}
	}

	// Only declared as a field type by a demo screen.
	public class GUIScrollView
	{
	}
}

namespace VoxelBusters.NativePlugins
{
	public delegate void AuthenticationCompletion (bool _success, string _error);
	public delegate void SignOutCompletion (bool _success, string _error);
	public delegate void SharingCompletion (eShareResult _result);
	public delegate void SaveImageToGalleryCompletion (bool _savedSuccessfully);

	// SENT: shared fine; FAILED: could not share (e.g. the attached file is missing).
	public enum eShareResult
	{
		SENT,
		FAILED
	}

	// Entry point to the single instance of each service.
	public static class NPBinding
	{
		private static readonly GameServices gameServices = new GameServices ();
		private static readonly Sharing sharing = new Sharing ();
		private static readonly MediaLibrary mediaLibrary = new MediaLibrary ();
		private static readonly Utility utility = new Utility ();

		public static GameServices GameServices {
			get { return gameServices; }
		}

		public static Sharing Sharing {
			get { return sharing; }
		}

		public static MediaLibrary MediaLibrary {
			get { return mediaLibrary; }
		}

		public static Utility Utility {
			get { return utility; }
		}
	}

	// ---- Game services ----

	public class GameServices
	{
		private readonly LocalUser localUser = new LocalUser ();

		public LocalUser LocalUser {
			get { return localUser; }
		}
	}

	// The player on this device; starts signed out.
	public class LocalUser
	{
		public bool IsAuthenticated { get; private set; }

		public void Authenticate (AuthenticationCompletion cb)
		{
			IsAuthenticated = true;
			UnityEngine.Debug.Log ("game services: signed in");
			if (cb != null) {
				cb (true, null);
			}
		}

		public void SignOut (SignOutCompletion cb)
		{
			IsAuthenticated = false;
			UnityEngine.Debug.Log ("game services: signed out");
			if (cb != null) {
				cb (true, null);
			}
		}
	}

	// ---- Sharing ----

	public interface IShareView
	{
	}

	public class MailShareComposer : IShareView
	{
		public string Subject { get; set; }
		public string Body { get; set; }
		public bool IsHTMLBody { get; set; }
		public string[] ToRecipients { get; set; }
	}

	public class SocialShareComposerBase : IShareView
	{
		public string Text { get; set; }

		// Path of the attached image, or null when nothing is attached.
		internal string AttachmentPath { get; private set; }

		public void AttachImageAtPath (string path)
		{
			AttachmentPath = path;
		}
	}

	public class FBShareComposer : SocialShareComposerBase
	{
	}

	public class TwitterShareComposer : SocialShareComposerBase
	{
	}

	public class Sharing
	{
		public bool IsMailServiceAvailable ()
		{
			return true;
		}

		public bool IsFBShareServiceAvailable ()
		{
			return true;
		}

		public bool IsTwitterShareServiceAvailable ()
		{
			return true;
		}

		// Prints what would be sent and reports SENT, or FAILED when it cannot be sent.
		public void ShowView (IShareView view, SharingCompletion cb)
		{
			eShareResult result;
			MailShareComposer mail = view as MailShareComposer;
			SocialShareComposerBase social = view as SocialShareComposerBase;

			if (mail != null) {
				string to = mail.ToRecipients == null ? "" : string.Join (", ", mail.ToRecipients);
				UnityEngine.Debug.Log ("sharing: mail to " + to + " subject \"" + mail.Subject + "\"");
				result = eShareResult.SENT;
			} else if (social != null) {
				string service = social is FBShareComposer ? "Facebook" : social is TwitterShareComposer ? "Twitter" : "social";
				string file = social.AttachmentPath;
				UnityEngine.Debug.Log ("sharing: " + service + " text \"" + social.Text + "\" image " + (file ?? "(none)"));
				result = (file == null || File.Exists (file)) ? eShareResult.SENT : eShareResult.FAILED;
			} else {
				UnityEngine.Debug.Log ("sharing: nothing to share");
				result = eShareResult.FAILED;
			}

			if (result == eShareResult.FAILED) {
				UnityEngine.Debug.Log ("sharing: failed");
			}
			if (cb != null) {
				cb (result);
			}
		}
	}

	// ---- Media library ----

	public class MediaLibrary
	{
		// Copies the file into <persistentDataPath>/gallery; reports false if it could not.
		public void SaveImageToGallery (VoxelBusters.Utility.URL url, SaveImageToGalleryCompletion cb)
		{
			string source = url == null ? null : url.Path;
			bool saved = false;
			if (source != null && File.Exists (source)) {
				try {
					string folder = Path.Combine (UnityEngine.Application.persistentDataPath, "gallery");
					Directory.CreateDirectory (folder);
					File.Copy (source, Path.Combine (folder, Path.GetFileName (source)), true);
					saved = true;
				} catch (IOException) {
				} catch (System.UnauthorizedAccessException) {
				}
			}
			UnityEngine.Debug.Log (saved
				? "media library: saved " + source + " to gallery"
				: "media library: could not save " + (source ?? "(no file)") + " to gallery");
			if (cb != null) {
				cb (saved);
			}
		}
	}

	// ---- Utility ----

	public class Utility
	{
		private readonly RateMyApp rateMyApp = new RateMyApp ();

		public RateMyApp RateMyApp {
			get { return rateMyApp; }
		}
	}

	public class RateMyApp
	{
		public void AskForReviewNow ()
		{
			UnityEngine.Debug.Log ("rate my app: asking the player for a store review");
		}
	}

	// Only declared as a field type by a demo screen.
	public class AddressBookContact
	{
	}
}

namespace VoxelBusters.NativePlugins.Demo
{
	// Base of the demo screens for features this game does not use.
	public class NPDisabledFeatureDemo : UnityEngine.MonoBehaviour
	{
		private void Start ()
		{
			UnityEngine.Debug.Log (GetType ().Name + ": this feature is disabled");
		}
	}
}

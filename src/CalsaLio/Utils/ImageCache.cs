/*
 * Loads a sprite from a URL at most once per URL. The first Load builds an ImageCache that either
 * reads a saved copy from disk or downloads the image, and later Loads for that URL only add
 * handlers. Downloaded bytes go to a file under persistentDataPath, and the URL-to-file mapping is
 * kept in HPlayerPrefs, so the cache outlives the session. Handlers run once and are then cleared.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CalsaLio.Utils.Extensions;
using CalsaLio.Utils.PlayerPrefs;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

namespace CalsaLio.Utils
{
    public class ImageCache
    {
        /// <summary>
        /// There is one entry per URL, kept after success so the decoded sprite is served from
        /// memory. The entry is removed on error.
        /// </summary>
        private static readonly Dictionary<string, ImageCache> imageCaches = new Dictionary<string, ImageCache>();

        private readonly string url;
        private readonly string localURL;
        private readonly string path;

        private Sprite sprite;

        private ImageCache( string url, UnityAction<Sprite> OnSuccess, UnityAction OnError )
        {
            this.url = url;

            // With an empty URL, the object is left with no path, no handlers and no load.
            if( string.IsNullOrEmpty( url ) )
            {
                Debug.LogError( "[Utils] Image url cannot be empty." );
                return;
            }

            path = Utils.GetPath( url );
            localURL = "file://" + path;

            RegisterHandlers( OnSuccess, OnError );
            LoadAndCache();
        }

        private UnityAction<Sprite> OnSuccess { get; set; }
        private UnityAction OnError { get; set; }

        private void RegisterHandlers( UnityAction<Sprite> OnSuccess, UnityAction OnError )
        {
            // New handlers are added to any already waiting, so callers arriving during a download
            // are all notified when it finishes.
            this.OnSuccess = this.OnSuccess + OnSuccess;
            this.OnError = this.OnError + OnError;

            if( sprite != null )
            {
                DispatchSuccess();
            }
        }

        private void LoadAndCache()
        {
            if( sprite != null )
            {
                DispatchSuccess();
            }
            else if( isCached )
            {
                LoadFromCache();
            }
            else
            {
                Download();
            }
        }

        private void Download()
        {
            Debug.LogFormat( "[Utils] Downloading texture for url: '{0}'.", url );
            // ImageCache is not a MonoBehaviour, so its coroutine runs through CoroutineManager.
            CoroutineManager.StartCoroutine( DownloadCor( url ) );
        }

        private void LoadFromCache()
        {
            Debug.LogFormat( "[Utils] Loading texture from path: '{0}'.", localURL );
            CoroutineManager.StartCoroutine( DownloadCor( localURL ) );
        }

        private void SaveToCache( byte[] rawData )
        {
            Debug.LogFormat(
                "[Utils] Saving downloaded texture to cache for url: '{0}' at path: '{1}'.",
                url,
                path );

            File.WriteAllBytes( path, rawData );
            // Recording the path marks the URL as cached, so later loads take the LoadFromCache
            // branch.
            CachedPath = path;
        }

        private IEnumerator DownloadCor( string url )
        {
            UnityWebRequest request = UnityWebRequestTexture.GetTexture( url );
            yield return request.SendWebRequest();

            if( request.isNetworkError || request.isHttpError )
            {
                Debug.LogErrorFormat( "[Utils] Error downloading image from: '{0}'. Error: {1}.",
                    url,
                    request.error
                );
                DispatchError();
            }
            else
            {
                DownloadHandlerTexture downloadHandler = ( DownloadHandlerTexture )request.downloadHandler;

                sprite = Utils.GetSprite( downloadHandler.texture );
                DispatchSuccess();

                // A load from disk already has a stored path, so only a fresh download is written
                // out.
                if( !isCached )
                {
                    SaveToCache( downloadHandler.data );
                }
            }

            request.Dispose();
        }

        private void DispatchSuccess()
        {
            OnSuccess.Dispatch( sprite );
            ResetCallbacks();
        }

        private void DispatchError()
        {
            // Removing the entry lets the next Load for this URL create a new ImageCache and try
            // again.
            imageCaches.Remove( url );
            OnError.Dispatch();
            ResetCallbacks();
        }

        private void ResetCallbacks()
        {
            // Clearing the handlers makes each one fire once, while the sprite stays for later
            // callers.
            OnSuccess = null;
            OnError = null;
        }

        //cache
        private bool isCached => Utils.IsCached( url );

        private string CachedPath
        {
            get { return Utils.GetCachedPath( url ); }
            set { Utils.SetCachedPath( url, value ); }
        }

        private static class Utils
        {
            private static readonly string directory = Application.persistentDataPath + "/imageCache/";

            private static string GenerateName( string url )
            {
                // The suffix is the last path segment without its query. For example, a URL ending
                // in img/a.png?v=2 gives a.png, which is prefixed by a random non-negative int,
                // giving something like 48213a.png.
                string suffix = url.Split( '/' ).Last().Split( '?' )[0];
                // not 100% exact generation
                return Random.Range( 0, int.MaxValue ) + suffix;
            }

            internal static string GetPath( string url )
            {
                // The cache folder is created on first use, so WriteAllBytes has a directory to
                // write into.
                if( !Directory.Exists( directory ) )
                {
                    Directory.CreateDirectory( directory );
                }

                // A URL that is already mapped keeps its old file name rather than getting a new
                // one.
                if( IsCached( url ) )
                {
                    return GetCachedPath( url );
                }

                return directory + GenerateName( url );
            }

            internal static bool IsCached( string url )
            {
                // A URL counts as cached when HPlayerPrefs holds a non-empty path for it.
                return !string.IsNullOrEmpty( GetCachedPath( url ) );
            }

            internal static string GetCachedPath( string url )
            {
                return HPlayerPrefs.GetString( url, string.Empty );
            }

            internal static void SetCachedPath( string url, string path )
            {
                HPlayerPrefs.SetString( url, path );
            }

            internal static Sprite GetSprite( Texture2D texture )
            {
                Rect rec = new Rect( 0, 0, texture.width, texture.height );
                Vector2 pivot = new Vector2( 0.5f, 0.5f );
                return Sprite.Create( texture, rec, pivot );
            }
        }

        public static void Load( string url, UnityAction<Sprite> OnSuccess, UnityAction OnError = null )
        {
            // Entries are keyed by the exact URL string, so URLs that differ only in query text
            // get separate entries and files.
            if( imageCaches.ContainsKey( url ) )
            {
                imageCaches[url].RegisterHandlers( OnSuccess, OnError );
            }
            else
            {
                imageCaches.Add( url, new ImageCache( url, OnSuccess, OnError ) );
            }
        }
    }
}

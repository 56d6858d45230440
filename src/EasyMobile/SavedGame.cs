using UnityEngine;
using EasyMobile.Internal;

#if UNITY_ANDROID
using GooglePlayGames.BasicApi.SavedGame;
#endif

namespace EasyMobile
{
    /// <summary>
    /// Resolves the conflict among saved games by returning the metadata of the game to keep.
    /// </summary>
    public delegate SavedGameConflictResolutionStrategy SavedGameConflictResolver(SavedGame baseVersion, byte[] baseVersionData, SavedGame remoteVersion, byte[] remoteVersionData);

    public enum SavedGameConflictResolutionStrategy
    {
        UseBase, 
        UseRemote
    }

    #if UNITY_ANDROID
    public enum GPGSSavedGameDataSource
    {
        ReadCacheOrNetwork,
        ReadNetworkOnly
    }
    #endif
}

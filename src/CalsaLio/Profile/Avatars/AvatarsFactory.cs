/*
 * Scene view holding the avatar sprites. An avatar id is an index into the serialized array, and
 * an id at or past its length gives null.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace CalsaLio.Profile.Avatars
{
    public class AvatarsFactory : View
    {
        [SerializeField] private Sprite[] avatars;

        public int AvatarsCount => avatars.Length;

        public Sprite GetAvatar(long avatarId)
        {
            if (avatarId < AvatarsCount)
            {
                return avatars[avatarId];
            }
            return null;
        }
    }
}

/*
 * Plays the game's music and sound effects. The background music and the cat purring each use
 * their own AudioSource, and the purring is faded out rather than cut off. Effects go through
 * HCommon.Audio.PlaySFX. Bounce sounds play only when the player moves faster than
 * minAudioVelocity, and death and jump sounds are picked at random from lists.
 */
using System.Collections.Generic;
using DG.Tweening;
using H.Common;
using H.Games.Slings.Utilities;
using UnityEngine;

namespace H.Games.Slings.CoreModules {
    public class AudioController : MonoBehaviour {
        [Header("Music")]
        [SerializeField] private AudioSource background;
        [SerializeField] private AudioSource catPurring;

        [Header("SFX")]
        [SerializeField] private AudioClip wallBounce;
        [SerializeField] private AudioClip blockerBounce;
        [SerializeField] private AudioClip boxBounce;

        [SerializeField] private List<AudioClip> deathList;
        [SerializeField] private List<AudioClip> jumpList;
        [SerializeField] private AudioClip score;
        [SerializeField] private AudioClip basketDunk;
        [SerializeField] private AudioClip higscore;

        /// <summary>
        /// Speed threshold for bounce sounds; the comparison is strict, so a speed exactly equal to
        /// it stays silent.
        /// </summary>
        [SerializeField] private float minAudioVelocity;

        /// <summary>
        /// Reads the player's velocity through Core on every call, so Core.Player must exist
        /// whenever a bounce sound is requested.
        /// </summary>
        private bool IsMinVelocity => Core.Player.GetVelocity.magnitude > minAudioVelocity;

        public void PlayBackground() {
            background.Play();
        }

        public void PlayPurring() {
            catPurring.Play();
        }

        public void StopPurring() {
            // The volume is captured before the fade and restored after Stop, so the next
            // PlayPurring starts at the original volume instead of zero.
            float volume = catPurring.volume;
            catPurring.DOFade(0, 0.5f).OnComplete(() => {
                catPurring.Stop();
                catPurring.volume = volume;
            });
        }

        public void PlayWallBounce() {
            if (IsMinVelocity) {
                Play(wallBounce);
            }
        }

        public void PlayBlockerBounce() {
            if (IsMinVelocity) {
                Play(blockerBounce);
            }
        }

        public void PlayBoxBounce() {
            if (IsMinVelocity) {
                Play(boxBounce);
            }
        }

        public void PlayDeath() {
            PlayRandomized(deathList);
        }

        public void PlayJump() {
            PlayRandomized(jumpList);
        }

        public void PlayScore() {
            AudioSource audio = Play(score);
            // The volume is lowered after PlaySFX returns, on the source that is playing the clip.
            audio.volume = 0.7f;
        }

        public void PlayBasketDunk() {
            Play(basketDunk);
        }

        public void PlayHighscore() {
            Play(higscore);
        }

        private static AudioSource Play(AudioClip clip) {
            return HCommon.Audio.PlaySFX(clip);
        }

        private static AudioSource PlayRandomized(List<AudioClip> clipList) {
            // Picks one clip through the GetRandom list extension.
            AudioClip clip = clipList.GetRandom();
            return Play(clip);
        }
    }
}

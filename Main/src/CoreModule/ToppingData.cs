using System;
using UnityEngine;

namespace Main.CoreModule
{
    /// <summary>
    /// One layer of a topping: its particles' size and the sprite clip they play.
    /// </summary>
    [Serializable]
    public class ToppingData
    {
        public float TransformScale = 1f;
        public AnimationSprite AnimationSprite = new AnimationSprite();
    }

    /// <summary>
    /// A sprite clip: its length in seconds and its frame rate.
    /// </summary>
    [Serializable]
    public class AnimationSprite
    {
        public Sprite sprite;
        public float length = 1f;
        public float rate = 0.5f;

        public static implicit operator Sprite(AnimationSprite animationSprite) => animationSprite.sprite;
    }
}

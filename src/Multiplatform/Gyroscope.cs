using UnityEngine;

namespace UnitySharedLibrary.Multiplatform
{
    public class Gyroscope : MonoBehaviour
    {
        private bool _androidPlatform;
        private float _roll;

        internal void Awake()
        {
            _androidPlatform = (Application.platform == RuntimePlatform.Android);   
        }

        /// <summary>
        /// Accumulates the unbiased x rotation rate each physics step on Android; elsewhere nothing
        /// is added, so Roll stays at its last value.
        /// </summary>
        internal void FixedUpdate()
        {
            if (_androidPlatform)
            {
                _roll += Input.gyro.rotationRateUnbiased.x; 
            }                                                    
        }

        public void Reset()
        {
            _roll = 0;
        }

        /// <summary>
        /// Sign is inverted relative to the accumulated sum.
        /// </summary>
        public float Roll { get { return -_roll; } }

        /// <summary>
        /// Normalized delta roll.
        /// </summary>
        public float RollNormalized { get { return Roll / 100; } }

        public float RotationRateY { get { return Input.gyro.rotationRateUnbiased.y; } }
    }
}

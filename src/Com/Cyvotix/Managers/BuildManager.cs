/*
 * Reads the build type chosen on the component and exposes it as flags. There is one flag per
 * store build, a development flag covering two types, and a combined Game Center flag.
 */
using Com.Cyvotix.FlipTheBoard.Static;
using Com.Cyvotix.Framework;
using UnityEngine;

namespace Com.Cyvotix.Managers {
    public class BuildManager : MonoSingleton<BuildManager> {
        
		/// <summary>
		/// Unity serializes this public field, so it is set on the component; BuildType exposes the
		/// same value read-only.
		/// </summary>
		public BuildTypes buildType;

		/// <summary>
		/// True only for the store and production builds. DevelopmentAndroid and IOSDev builds never get
		/// Game Center integration.
		/// </summary>
		public bool HasGameCenterIntegration {
            get {
                return IsGooglePlay || IsAmazon || IsIOSProd || IsOpera;
            }
        }
		public BuildTypes BuildType {
            get {
                return buildType;
            }
        }
        /// <summary>
        /// A build type that matches none of these checks is neither dev nor any store build, and
        /// every flag is false for it.
        /// </summary>
        public bool IsDev {
            get {
                return buildType == BuildTypes.DevelopmentAndroid || buildType == BuildTypes.IOSDev;
            }
        }
        public bool IsOpera {
            get {
                return buildType == BuildTypes.OperaAndroid;
            }
        }
        public bool IsGooglePlay {
            get {
                return buildType == BuildTypes.GooglePlayAndroid;
            }
        }
        public bool IsAmazon {
            get {
                return buildType == BuildTypes.AmazonAndroid;
            }
        }
        public bool IsIOSProd {
            get {
                return buildType == BuildTypes.IOSProd;
            }
        }
    }
}

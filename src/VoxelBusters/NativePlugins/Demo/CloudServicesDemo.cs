/*
 * An empty cloud-services demo screen whose whole behaviour comes from NPDisabledFeatureDemo.
 */
using UnityEngine;

namespace VoxelBusters.NativePlugins.Demo
{
	public class CloudServicesDemo : NPDisabledFeatureDemo
    {
        #region Unity Methods

		#endregion
	}
}

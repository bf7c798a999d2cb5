/*
 * An empty billing demo screen whose whole behaviour comes from NPDisabledFeatureDemo.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using VoxelBusters.Utility;

namespace VoxelBusters.NativePlugins.Demo
{
	public class BillingDemo : NPDisabledFeatureDemo
    {
        #region Unity Methods

		#endregion
	}
}

/*
 * An address-book demo screen for when the feature is disabled; it derives from
 * NPDisabledFeatureDemo and declares layout and contact fields but no methods.
 */
using UnityEngine;
using VoxelBusters.Utility;
using VoxelBusters.NativePlugins;

namespace VoxelBusters.NativePlugins.Demo
{
	public class AddressBookDemo : NPDisabledFeatureDemo
	{
		#region Fields

		private float				m_eachRowHeight			= 150f;

		private float				m_eachColumnWidth;

        private int					m_maxContactsToRender	= 50;
        
		private AddressBookContact[]	m_contactsInfo;

		private Texture[]			m_contactPictures;

        private GUIScrollView		m_contactsScrollView;

		#endregion
	}
}

/*
 * Serializable record of a named sync EffectManager plus a Vector3 position offset.
 */
using System;
using TextFx;
using UnityEngine;

namespace TextFx.LegacyContent.Demo
{
	[Serializable]
	public class SceneEffectData
	{
		public EffectManager m_effect_sync;
		public string m_name;
		public Vector3 m_position_offset;
	}
}

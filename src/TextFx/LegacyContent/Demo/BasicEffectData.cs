/*
 * Serializable record pairing a name with two EffectManager references, random and sync.
 */
using System;
using TextFx;
using UnityEngine;

namespace TextFx.LegacyContent.Demo
{
	[Serializable]
	public class BasicEffectData
	{
		public EffectManager m_effect_random;
		public EffectManager m_effect_sync;
		public string m_name;
	}
}

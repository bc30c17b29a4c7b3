// Stand-in for UnityEngine.LayerMask: layer bits and the project's layer names.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		// Unity's built-in layers; a user layer name gets the next free slot from 8 on the first time it is asked
		// for, as if the project's tag manager listed it.
		static readonly string[] s_Names = new string[32];
		static readonly object s_Lock = new object();

		static LayerMask()
		{
			s_Names[0] = "Default";
			s_Names[1] = "TransparentFX";
			s_Names[2] = "Ignore Raycast";
			s_Names[4] = "Water";
			s_Names[5] = "UI";
		}

		int m_Mask;

		public int value { get => m_Mask; set => m_Mask = value; }

		public static implicit operator int(LayerMask mask) => mask.m_Mask;
		public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };

		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName)) return -1;
			lock (s_Lock)
			{
				for (int i = 0; i < 32; i++)
					if (s_Names[i] == layerName) return i;
				for (int i = 8; i < 32; i++)
					if (s_Names[i] == null) { s_Names[i] = layerName; return i; }
			}
			return -1;
		}

		public static string LayerToName(int layer)
		{
			if (layer < 0 || layer >= 32) return "";
			lock (s_Lock) return s_Names[layer] ?? "";
		}

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string name in layerNames)
			{
				int layer = NameToLayer(name);
				if (layer != -1) mask |= 1 << layer;
			}
			return mask;
		}
	}
}

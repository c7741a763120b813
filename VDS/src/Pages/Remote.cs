/*
 * Builds a key record from a hex string by cutting it at fixed offsets into the key, window code
 * and base code, and reading an enabled flag from the byte after them. GetInstanceByHexa derives
 * State from that data. EnableStr turns State into display text, and EqualBar compares the three
 * codes with given values.
 */
using System;
using VDS.Dico;
using VDS.Utils;

namespace VDS.Pages
{
	class Remote
	{
		public String Name { get; set; }
		/// <summary>
		/// 窗码
		/// </summary>
		public String WindowsCode { get; set; }

		/// <summary>
		/// 基码
		/// </summary>
		public String BaseCode { get; set; }

		/// <summary>
		/// 钥匙
		/// </summary>
		public String ClipherKey { get; set; }

		/// <summary>
		/// 钥匙编号
		/// </summary>
		public String SlotNO { get; set; }

		/// <summary>
		/// 是否禁用
		/// </summary>
		public String EnableStr {
			get
			{
				if(State == States.Enabled)
					return VdsString.GetVdsString(109);
				else if (State == States.Diabled)
					return VdsString.GetVdsString(110);
				else if (State == States.New)
					return "--";
				else if (State == States.UnKnow)
					return "xx";
				return "xx";
			}
		}

		public enum States
		{
			Enabled,
			Diabled,
			New,
			UnKnow
		}
		public States State { get;set; }

		/// <summary>
		/// 钥匙原始数据
		/// </summary>
		public String Hexa { get;set; }

		/// <summary>
		/// 通过十六进制数据生成钥匙
		/// </summary>
		/// <param name="hexa"></param>
		/// <returns></returns>
		public static Remote GetInstanceByHexa(String hexa)
		{
			Remote remote = new Remote();
			remote.Hexa = hexa;
			// The input needs at least 28 characters for these three slices, and 30 when the flag
			// byte is read below; shorter input throws.
			remote.ClipherKey = hexa.Substring(0, 16);//密码
			remote.WindowsCode = hexa.Substring(16, 6);//窗码
			remote.BaseCode = hexa.Substring(22, 6);//基码
			// The record counts as new only when every slice is all 'F' or all '0', for example
			// "FFFFFF"; the flag byte is then never read.
			if(IsNew(remote.ClipherKey) && IsNew(remote.WindowsCode) && IsNew(remote.BaseCode))
			{
				remote.State = States.New;
			}
			else
			{
				// Only the lowest bit of the converted flag byte decides the state.
				Boolean enabled = ((VDSCenter.HexStr2Dec(hexa.Substring(28, 2)) & 1) == 1);
				remote.State = ((enabled) ? States.Enabled : States.Diabled);//是否启用
			}
			return remote;
		}
		private static Boolean IsNew(String hexa)
		{
			return hexa.Replace("F", String.Empty).Length == 0 ||
				hexa.Replace("0", String.Empty).Length == 0;
		}

		/// <summary>
		/// 密码，窗码，基码是否相同
		/// </summary>
		/// <param name="clipherKey"></param>
		/// <param name="windowsCode"></param>
		/// <param name="baseCode"></param>
		/// <returns></returns>
		public Boolean EqualBar(String clipherKey, String windowsCode, String baseCode)
		{
			return ClipherKey == clipherKey && WindowsCode == windowsCode && BaseCode == baseCode;
		}
	}
}

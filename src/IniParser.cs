using System;
using System.Collections.Generic;
using System.IO;
namespace FFEMME{
	/// <summary>
	/// Reads an INI file of [section] headers and key=value lines, and writes it back.
	/// </summary>
	public class IniParser{
		private string iniPath;
		private Dictionary<string,Dictionary<string,string>> sections = new Dictionary<string,Dictionary<string,string>>();
		public IniParser(string path){
			iniPath=path;
			string section="";
			foreach(string l in File.ReadAllLines(path)){
				string line=l.Trim();
				int i=line.IndexOf('=');
				if(line.StartsWith("[")&&line.EndsWith("]")){
					section=line.Substring(1,line.Length-2).Trim();
				}else if(i>0){
					AddSetting(section,line.Substring(0,i).Trim(),line.Substring(i+1).Trim());
				}
			}
		}
		/// <summary>
		/// Gives the value of the key, or null when the section or the key is missing.
		/// </summary>
		public string GetSetting(string section,string key){
			Dictionary<string,string> keys;
			string value;
			if(sections.TryGetValue(section,out keys)&&keys.TryGetValue(key,out value)){
				return value;
			}
			return null;
		}
		/// <summary>
		/// Sets or replaces a value. A null value is written as an empty one.
		/// </summary>
		public void AddSetting(string section,string key,string value){
			if(!sections.ContainsKey(section)){
				sections[section]=new Dictionary<string,string>();
			}
			sections[section][key]=value;
		}
		public void SaveSettings(){
			using(StreamWriter sw = new StreamWriter(iniPath)){
				foreach(var s in sections){
					sw.WriteLine("["+s.Key+"]");
					foreach(var k in s.Value){
						sw.WriteLine(k.Key+"="+k.Value);
					}
					sw.WriteLine("");
				}
			}
		}
	}
}

using UnityEngine;
using System.IO;
using System.Collections.Generic;

namespace Common
{
	// Held by the title scene and kept across scene loads, with the menu JukeBox on its object.
	public class GlobalManager : MonoBehaviour {

		// FileManager needs 8 characters for each.
		const string KEY = "ShEnEkEy";
		const string IV = "ShEnEiV8";

		public class GameData {
			public List<ClearStage> clears = new List<ClearStage>();
		}
		public class ClearStage {
			public int area;
			public int stage;
		}
		// A fresh one has the sound on.
		public class ConfigData {
			public bool soundEnable = true;
		}

		static GlobalManager _instance;

		GameData _gameData;
		ConfigData _config;

		public LocalData localData { get; private set; }
		public Library.JukeBox jukeBox { get; private set; }

		public static GlobalManager GetInstance()
		{
			return _instance;
		}

		public void Clear(int area, int stage)
		{
			// Once per stage, so GetClearStageNum counts stages, not clears.
			if(IsClear(area, stage)) { return; }
			_gameData.clears.Add(new ClearStage { area = area, stage = stage });
		}

		public bool IsClear(int area, int stage)
		{
			return _gameData.clears.Exists(c => c.area == area && c.stage == stage);
		}

		public int GetClearStageNum(int area)
		{
			return _gameData.clears.FindAll(c => c.area == area).Count;
		}

		public void SaveGameFile()
		{
			Library.FileManager.SaveToXml(_gameData, GetPath("GameData.dat"), KEY, IV);
		}

		public bool IsSoundEnable()
		{
			return _config.soundEnable;
		}

		// Takes the muter's soundEnabled: true means sound on.
		public void SetSoundEnable(bool soundEnable)
		{
			_config.soundEnable = soundEnable;
		}

		public void SaveConfigFile()
		{
			Library.FileManager.SaveToXml(_config, GetPath("ConfigData.dat"), KEY, IV);
		}

		string GetPath(string file)
		{
			return Path.Combine(Application.persistentDataPath, file);
		}

		void Awake () {
			// The title scene brings a new one on each visit; the first one stays.
			if(_instance != null){
				Destroy(gameObject);
				return;
			}
			_instance = this;
			DontDestroyOnLoad(gameObject);

			localData = new LocalData();
			// A missing file gives a fresh record.
			_gameData = Library.FileManager.LoadFromXml<GameData>(GetPath("GameData.dat"), KEY, IV) ?? new GameData();
			_config = Library.FileManager.LoadFromXml<ConfigData>(GetPath("ConfigData.dat"), KEY, IV) ?? new ConfigData();
			jukeBox = GetComponent<Library.JukeBox>();
		}
	}
}

// Stand-in of the YunvaIM SDK as the program uses it: the microphone, the speaker and the speech-to-text service. Init and
// login succeed; a recording is silence (an AMR file of empty 20 ms frames) as long as it ran, written at the program's
// path; a play (the speaker: a log line) finishes after the file's length; speech-to-text finds no text. Answers come on
// a frame.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace YunvaIM
{
	public enum Yvimspeech_language
	{
		im_speech_zn
	}

	public enum yvimspeech_outlanguage
	{
		im_speechout_simplified
	}

	public class YunVaImSDK : MonoSingleton<YunVaImSDK>
	{
		private const string AmrHeader = "#!AMR\n";
		private const byte NoDataFrame = 0x7C;

		private readonly List<KeyValuePair<float, Action>> answers = new List<KeyValuePair<float, Action>>();
		private string recordPath;
		private float recordStart;
		private Action playing;

		public int YunVa_Init(int context, uint appid, string path, bool isTest, bool oversea)
		{
			return 0;
		}

		public void SpeechSetLanguage(Yvimspeech_language language, yvimspeech_outlanguage outLanguage)
		{
		}

		public void YunVaOnLogin(string tt, string gameServerId, string[] wildCard, int readStatus, Action<ImThirdLoginResp> response)
		{
			Answer(0f, response, new ImThirdLoginResp { result = 0, nickName = tt });
		}

		public bool RecordStartRequest(string filePath, int speech, string ext)
		{
			recordPath = filePath;
			recordStart = Time.realtimeSinceStartup;
			return true;
		}

		/// <summary>
		/// Ends the recording: its file holds silence for the time since the start, answered with its length in ms.
		/// </summary>
		public void RecordStopRequest(Action<ImRecordStopResp> response, Action<ImUploadFileResp> uploadResponse, Action<ImSpeechStopResp> speechResponse)
		{
			if (recordPath == null)
			{
				Answer(0f, response, new ImRecordStopResp { result = -1, msg = "not recording" });
				return;
			}
			int frames = (int)((Time.realtimeSinceStartup - recordStart) * 50f);
			byte[] data = new byte[AmrHeader.Length + frames];
			System.Text.Encoding.ASCII.GetBytes(AmrHeader).CopyTo(data, 0);
			for (int i = AmrHeader.Length; i < data.Length; i++)
			{
				data[i] = NoDataFrame;
			}
			File.WriteAllBytes(recordPath, data);
			Answer(0f, response, new ImRecordStopResp { result = 0, strfilepath = recordPath, time = (uint)(frames * 20) });
			recordPath = null;
		}

		/// <summary>
		/// Plays the file: "finished" after its length (its 20 ms frames); a later play or a stop ends it unanswered.
		/// </summary>
		public void RecordStartPlayRequest(string filePath, string url, string ext, Action<ImRecordFinishPlayResp> response)
		{
			RecordStopPlayRequest();
			long ms = File.Exists(filePath) ? Math.Max(0, new FileInfo(filePath).Length - AmrHeader.Length) * 20 : 0;
			Debug.Log("YunVa: playing " + Path.GetFileName(filePath) + " (" + ms + " ms)");
			playing = Answer(ms * 0.001f, (ImRecordFinishPlayResp data) =>
			{
				Debug.Log("YunVa: played " + Path.GetFileName(filePath));
				response(data);
			}, new ImRecordFinishPlayResp());
		}

		public void RecordStopPlayRequest()
		{
			answers.RemoveAll(a => a.Value == playing);
			playing = null;
		}

		public void SpeechStartRequest(string filePath, string ext, Action<ImSpeechStopResp> response, int type, string url)
		{
			Answer(0f, response, new ImSpeechStopResp { result = 0 });
		}

		private Action Answer<T>(float after, Action<T> response, T data)
		{
			Action answer = () => response(data);
			answers.Add(new KeyValuePair<float, Action>(Time.realtimeSinceStartup + after, answer));
			return answer;
		}

		private void Update()
		{
			KeyValuePair<float, Action> due = answers.Find(a => a.Key <= Time.realtimeSinceStartup);
			while (due.Value != null)
			{
				answers.Remove(due);
				due.Value();
				due = answers.Find(a => a.Key <= Time.realtimeSinceStartup);
			}
		}
	}

	public class ImThirdLoginResp
	{
		public int result;
		public string msg;
		public string nickName;
		public int userId;
	}

	public class ImRecordStopResp
	{
		public int result;
		public string msg;
		public string strfilepath;
		public uint time;
	}

	public class ImUploadFileResp
	{
	}

	public class ImSpeechStopResp
	{
		public int result;
	}

	public class ImRecordFinishPlayResp
	{
	}
}

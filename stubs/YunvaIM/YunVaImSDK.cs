// Stand-in of the YunvaIM voice and messaging SDK: the service is not here, so every call fails and each callback answers, on the next frame, that the service is unavailable.
using System;
using System.Collections.Generic;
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
		/// <summary>
		/// Result code of every answer: the voice service cannot be reached.
		/// </summary>
		public const int ServiceUnavailable = -1;

		private const string UnavailableMessage = "YunVa voice service unavailable";

		private readonly Queue<Action> answers = new Queue<Action>();
		private string recordPath;

		/// <summary>
		/// Returns 0 when the SDK starts; the stand-in returns ServiceUnavailable.
		/// </summary>
		public int YunVa_Init(int context, uint appid, string path, bool isTest, bool oversea)
		{
			return ServiceUnavailable;
		}

		public void SpeechSetLanguage(Yvimspeech_language language, yvimspeech_outlanguage outLanguage)
		{
		}

		public void YunVaOnLogin(string tt, string gameServerId, string[] wildCard, int readStatus, Action<ImThirdLoginResp> response)
		{
			Answer(response, new ImThirdLoginResp { result = ServiceUnavailable, msg = UnavailableMessage });
		}

		/// <summary>
		/// Would record the microphone into filePath; nothing is recorded.
		/// </summary>
		public bool RecordStartRequest(string filePath, int speech, string ext)
		{
			recordPath = filePath;
			return false;
		}

		public void RecordStopRequest(Action<ImRecordStopResp> response, Action<ImUploadFileResp> uploadResponse, Action<ImSpeechStopResp> speechResponse)
		{
			Answer(response, new ImRecordStopResp { result = ServiceUnavailable, msg = UnavailableMessage, strfilepath = recordPath });
			Answer(uploadResponse, new ImUploadFileResp { result = ServiceUnavailable, msg = UnavailableMessage });
			Answer(speechResponse, new ImSpeechStopResp { result = ServiceUnavailable, msg = UnavailableMessage });
			recordPath = null;
		}

		public void RecordStartPlayRequest(string filePath, string url, string ext, Action<ImRecordFinishPlayResp> response)
		{
			Answer(response, new ImRecordFinishPlayResp { result = ServiceUnavailable, msg = UnavailableMessage });
		}

		public void RecordStopPlayRequest()
		{
		}

		public void SpeechStartRequest(string filePath, string ext, Action<ImSpeechStopResp> response, int type, string url)
		{
			Answer(response, new ImSpeechStopResp { result = ServiceUnavailable, msg = UnavailableMessage });
		}

		private void Answer<T>(Action<T> response, T data)
		{
			if (response != null)
			{
				answers.Enqueue(() => response(data));
			}
		}

		private void Update()
		{
			while (answers.Count > 0)
			{
				answers.Dequeue()();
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
		public int result;
		public string msg;
	}

	public class ImSpeechStopResp
	{
		public int result;
		public string msg;
	}

	public class ImRecordFinishPlayResp
	{
		public int result;
		public string msg;
	}
}

using System;
using System.Collections;

namespace ZalvaRen.Cimera.Common
{
	/// <summary>The errors of a call; RC is the highest RC among them (0: none, below 4: information,
	/// 4 to 7: warning, 8 and above: error).</summary>
	[Serializable]
	public class ErrorInfo
	{
		private ArrayList mzErrors = new ArrayList();
		private int mintRC;

		public int RC
		{
			get { return mintRC; }
		}

		public ArrayList Errors
		{
			get { return mzErrors; }
		}

		public void Add(CimeraError rzError)
		{
			mzErrors.Add(rzError);
			if (rzError.RC > mintRC)
				mintRC = rzError.RC;
		}

		public override string ToString()
		{
			string lstrText = "";
			foreach (CimeraError lzError in mzErrors)
				lstrText += lzError.ToString() + "\r\n" + lzError.Diagnostics + "\r\n";
			return lstrText;
		}
	}

	/// <summary>One Cimera error: its ID, return code, text and diagnostics.</summary>
	[Serializable]
	public class CimeraError
	{
		public string ID;
		public int RC;
		public string Text;
		public string Diagnostics;

		public CimeraError(string rstrID, int rintRC, string rstrText, string rstrDiagnostics)
		{
			ID = rstrID;
			RC = rintRC;
			Text = rstrText;
			Diagnostics = rstrDiagnostics;
		}

		/// <summary>A Cimera server failed to start.</summary>
		public static CimeraError CIM001(ref Exception e)
		{
			return new CimeraError("CIM001", 12, "The Cimera server failed to start.", e.ToString());
		}

		/// <summary>The server does not process this type of request.</summary>
		public static CimeraError CIM002(object rzRequest)
		{
			string lstrName = rzRequest == null ? "(null)" : rzRequest.GetType().Name;
			return new CimeraError("CIM002", 8, "Request " + lstrName + " is not processed by this server.", "");
		}

		/// <summary>An object the request names does not exist.</summary>
		public static CimeraError CIM003(string rstrWhat, string rstrID)
		{
			return new CimeraError("CIM003", 8, rstrWhat + " " + rstrID + " was not found.", "");
		}

		/// <summary>An exception while processing a request.</summary>
		public static CimeraError CIM004(string rstrWhere, Exception e)
		{
			return new CimeraError("CIM004", 12, "Exception in " + rstrWhere + ".", e.ToString());
		}

		public override string ToString()
		{
			return ID + " (RC=" + RC + ") " + Text;
		}
	}

}

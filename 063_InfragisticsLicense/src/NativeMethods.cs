/*
 * Declares Win32 imports and matching structure layouts for reading machine details and working
 * with certificates: drive type and volume serial from kernel32, adapter status through the
 * netapi32 Netbios call, and certificate store lookup, decoding and issuer checks through crypt32.
 * The Netbios import takes a NetbiosControlBlock whose Buffer and BufferLength describe native
 * memory, and AdapterStatusBuffer gives a layout that such memory can be read into. Certificate
 * calls follow the Win32 store lifecycle: open a system store, find contexts in it, free each
 * context, then close the store. The constants carry no behavior here and are shared values for
 * callers.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

#pragma warning disable 0108

namespace Infragistics.License
{
	/// <summary>
	/// The attribute removes the runtime's full stack walk for unmanaged-code permission on every
	/// call into these imports, so that check is made only when a caller is linked.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal class NativeMethods
	{
		internal const int ChunkCount = 3;
		internal const int BlockSize16 = 16;
		internal const int Mask254 = 254;
	
		internal const byte CodeFifty = 50;
		internal const byte CodeFiftyOne = 51;
		internal const byte CodeFiftyFive = 55;
		internal const byte ZeroByte = 0;
	
		internal const uint OneUnsigned = 1;
		internal const uint Flag65536 = 65536;
		internal const uint Mask65537 = 65537;
		internal const int Mask65535 = 65535;
		internal const int KeySize16 = 16;
	
		internal const int ModeZero = 0;
		internal const int ModeOne = 1;
		internal const int ModeTwo = 2;
		internal const int ModeThree = 3;
		internal const int ModeFour = 4;
		internal const int ModeFive = 5;
		internal const int ModeSix = 6;
		internal const int FlagOne = 1;
		internal const int ModeSeven = 7;
		internal const int ModeEight = 8;
		internal const int ModeNine = 9;
		internal const int ModeTen = 10;
		/// <summary>
		/// LimitTen is also the SizeConst of NetbiosControlBlock.Reserved and the length Reset
		/// allocates, so changing it changes the native layout of that block.
		/// </summary>
		internal const int LimitTen = 10;
	
		internal const int UnitOne = 1;
		internal const int CountTwo = 2;
	
		internal const int CountOne = 1;
		internal const int CountZero = 0;
		internal const char CharSoh = '\x0001';
		internal const char CharStx = '\x0002';
		internal const char CharEtx = '\x0003';
		internal const char CharEot = '\x0004';
		internal const char CharEnq = '\x0005';
		internal const char CharAck = '\x0006';
		internal const char CharBel = '\x0007';
		internal const char CharBs = '\x0008';
		internal const char CharTab = '\t';
		internal const char CharDle = '\x0010';
		internal const char CharDc1 = '\x0011';
		internal const char CharDc2 = '\x0012';
		internal const char CharDc3 = '\x0013';
		internal const char CharDc4 = '\x0014';
		internal const char CharNak = '\x0015';
		internal const char CharSyn = '\x0016';
		internal const char CharEtb = '\x0017';
		internal const char CharCan = '\x0018';
		internal const char CharEm = '\x0019';
		internal const char CharSpace = ' ';
		internal const char CharBang = '!';
		internal const char CharQuote = '"';
		internal const char CharHash = '#';
		internal const char CharDollar = '$';
		internal const char CharAckAlt = '\x0006';
		internal const char CharDollarAlt = '$';
		internal const char CharPercent = '%';
		internal const char CharAmpersand = '&';
		internal const char CharApostrophe = '\'';
		internal const char CharOpenParen = '(';
		internal const char CharCloseParen = ')';
		internal const char CharDigitZero = '0';
		internal const int PhaseOne = 1;
		internal const int PhaseTwo = 2;
		internal const int PhaseFour = 4;
		internal const int Limit65536 = 65536;
		internal const int Limit131072 = 131072;
	
		internal const uint MaskDefaultA = 524292;
		internal const uint MaskDefaultB = 524292;
		internal const uint MaskNone = 0;
	
		/// <summary>
		/// Sequential layout means field order and sizes must match the native structure that
		/// Netbios writes; reordering or retyping any field shifts every field after it.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)] internal struct AdapterStatus
		{
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public byte[] Address;
			public byte Status0;
			public byte Status1;
			public byte Status2;
			public byte Status3;
			public ushort ReservedA;
			public ushort ReservedB;
			public ushort ReservedC;
			public ushort ReservedD;
			public ushort ReservedE;
			public uint TimeStampLow;
			public uint TimeStampHigh;
			public ushort FrameCountA;
			public ushort FrameCountB;
			public ushort FrameCountC;
			public ushort FrameCountD;
			public uint ErrorTotal;
			public ushort ErrorCountA;
			public ushort ErrorCountB;
			public ushort ErrorCountC;
			public ushort ErrorCountD;
			public ushort SessionCountA;
			public ushort SessionCountB;
			public ushort SessionCountC;
			public ushort SessionCountD;
			public ushort SessionCountE;
			public ushort SessionCountF;
			/// <summary>
			/// A default struct leaves Address null, so Reset allocates exactly the six bytes the
			/// by-value array marshaling declares and zeroes every counter.
			/// </summary>
			public void Reset()
			{
				Address = new byte[6];
				Status0 = Status1 = Status2 = Status3 = 0;
				ReservedA = ReservedB = ReservedC = ReservedD = ReservedE = 0;
				TimeStampLow = TimeStampHigh = ErrorTotal = 0;
				FrameCountA = FrameCountB = FrameCountC = FrameCountD = ErrorCountA = ErrorCountB =
					ErrorCountC = ErrorCountD = SessionCountA = SessionCountB = SessionCountC =
					SessionCountD = SessionCountE = SessionCountF = 0;
			}
		}
	
		/// <summary>
		/// The control block is passed by reference to Netbios, so the native side can write
		/// ReturnCode and the other outputs back into this same instance.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)] internal struct NetbiosControlBlock
		{
			public byte Command;
			public byte ReturnCode;
			public byte LocalSessionNumber;
			public byte NameNumber;
			public IntPtr Buffer;
			public ushort BufferLength;
			/// <summary>
			/// Both names marshal as fixed 16-character ANSI buffers stored inline, not as
			/// pointers, so each takes 16 bytes in the layout.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string CallName;
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string Name;
			public byte ReceiveTimeout;
			public byte SendTimeout;
			public IntPtr PostHandle;
			public byte LanaNumber;
			public byte CommandComplete;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = LimitTen)] public byte[] Reserved;  // Reserved, used by BIOS
			public IntPtr EventHandle;
			/// <summary>
			/// Reset gives the strings and the Reserved array non-null values of the declared sizes
			/// and clears every handle to IntPtr.Zero before fields are set for a call.
			/// </summary>
			public void Reset()
			{
				Command = ReturnCode = LocalSessionNumber = NameNumber = 0;
				ReceiveTimeout = SendTimeout = LanaNumber = CommandComplete = 0;
				EventHandle = PostHandle = Buffer = IntPtr.Zero;
				BufferLength = 0;
				CallName = string.Empty;
				Name = string.Empty;
				Reserved = new byte[LimitTen];
			}
		}
	
		/// <summary>
		/// A counted pointer pair; Size gives the number of bytes at Pointer.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
			internal struct DataBlob
		{
			public uint Size;
			public IntPtr Pointer;
		}
	
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
			internal struct CertExtensionEntry
		{
			[MarshalAs(UnmanagedType.LPStr)] public string ObjectId;
			public bool IsCritical;
			[MarshalAs(UnmanagedType.Struct)] public DataBlob Value;
		}
	
		/// <summary>
		/// Every nested struct is laid out inline in declaration order, so the size of CertInfo is
		/// the sum of its parts plus alignment padding; changing any member struct moves the fields
		/// after it.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
			internal struct CertInfo
		{
			public uint Version;
			[MarshalAs(UnmanagedType.Struct)] public DataBlob Serial;
			[MarshalAs(UnmanagedType.Struct)] public CertExtension Issuer;
			[MarshalAs(UnmanagedType.Struct)] public DataBlob Algorithm;
			[MarshalAs(UnmanagedType.Struct)] public BitBlob NotBefore;
			[MarshalAs(UnmanagedType.Struct)] public BitBlob NotAfter;
			[MarshalAs(UnmanagedType.Struct)] public DataBlob SubjectKey;
			[MarshalAs(UnmanagedType.Struct)] public CertKeyInfo Extensions;
			[MarshalAs(UnmanagedType.Struct)] public PublicKeyInfo IssuerKey;
			[MarshalAs(UnmanagedType.Struct)] public PublicKeyInfo SubjectKeyInfo;
			public uint Count;
			public IntPtr Handle;
		}
	
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
			internal struct CertExtension
		{
			[MarshalAs(UnmanagedType.LPStr)] public string ObjectId;
			[MarshalAs(UnmanagedType.Struct)] public DataBlob Value;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
			internal struct PublicKeyInfo
		{
			public uint Size;
			public IntPtr Pointer;
			public uint Unused;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		internal struct AlgorithmIdentifier
		{
			public uint Version;
			[MarshalAs(UnmanagedType.Struct)] public DataBlob Parameters;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
			internal struct CertPairBlob
		{
			public uint Size;
			public IntPtr Data;
			public uint Length;
			public IntPtr Handle;
		}

		/// <summary>
		/// Two consecutive 32-bit fields, eight bytes in all.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
			internal struct BitBlob
		{
			public uint Low;
			public uint High;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
			internal struct CertKeyInfo
		{
			[MarshalAs(UnmanagedType.Struct)] public CertExtension Extension;
			[MarshalAs(UnmanagedType.Struct)] public PublicKeyInfo Blob;
		}
	
		/// <summary>
		/// Returns the drive type as an integer code for the root path given.
		/// </summary>
		[DllImport("kernel32", EntryPoint = "GetDriveTypeA", ExactSpelling = true, CharSet = CharSet.Ansi)] static extern internal int GetDriveTypeA([In, MarshalAs(UnmanagedType.LPStr)] string path);
		/// <summary>
		/// Of the outputs, only volSerNum is passed by reference, so the serial number is the value
		/// the caller reads back after the call.
		/// </summary>
		[DllImport("kernel32", EntryPoint = "GetVolumeInformationA", ExactSpelling = true, CharSet = CharSet.Ansi)] static extern internal int GetVolumeInformationA([In] string path, [In, MarshalAs(UnmanagedType.LPStr)] string volNameBuf, [In] uint volNameBufLen, [In, Out] ref uint volSerNum, [In, Out] uint volMaxCompLen, [In, Out] uint fileSysFlags, [In, MarshalAs(UnmanagedType.LPStr)] string fileSysNameBuf, [In] uint fileSysNameBufLen);
		/// <summary>
		/// Returns the NetBIOS result code as a byte; the same code is also written to the block's
		/// ReturnCode.
		/// </summary>
		[DllImport("netapi32", EntryPoint = "Netbios", ExactSpelling = true, CharSet = CharSet.Ansi)] static extern internal byte Netbios([In, Out] ref NetbiosControlBlock NetBIOSNetworkControlBlock);
		/// <summary>
		/// Returns a store handle that must later be released with CertCloseStore.
		/// </summary>
		[DllImport("crypt32", EntryPoint = "CertOpenSystemStoreA", ExactSpelling = true, CharSet = CharSet.Ansi)] static extern internal IntPtr CertOpenSystemStoreA(uint hProv, string szSubsystemProtocol);
		/// <summary>
		/// Passing IntPtr.Zero as pPrevCertContext starts the search from the beginning of the
		/// store; passing the last result continues from it, which is how a caller walks every
		/// match.
		/// </summary>
		[DllImport("crypt32", EntryPoint = "CertFindCertificateInStore", ExactSpelling = true, CharSet = CharSet.Auto)] static extern internal IntPtr CertFindCertificateInStore([In] IntPtr hCertStore, [In] uint dwCertEncodingType, [In] uint dwFindFlags, [In] uint dwFindType, [In, MarshalAs(UnmanagedType.BStr)] string pszFindString, [In] IntPtr pPrevCertContext);
		[DllImport("crypt32", EntryPoint = "CertCloseStore", ExactSpelling = true, CharSet = CharSet.Ansi)] static extern internal bool CertCloseStore([In] IntPtr hCertStore, uint dwFlags);
		/// <summary>
		/// Searches an array of cExtensions extension entries at rgExtensions for the given object
		/// id and returns a pointer to the entry, or IntPtr.Zero when none matches.
		/// </summary>
		[DllImport("crypt32", EntryPoint = "CertFindExtension", ExactSpelling = true, CharSet = CharSet.Ansi)] static extern internal IntPtr CertFindExtension(string pszObjld, [In] uint cExtensions, [In] IntPtr rgExtensions);
		/// <summary>
		/// Each context returned by the find or issuer calls is released here before its store is
		/// closed.
		/// </summary>
		[DllImport("crypt32", EntryPoint = "CertFreeCertificateContext", ExactSpelling = true, CharSet = CharSet.Ansi)] static extern internal bool CertFreeCertificateContext([In] IntPtr pCertContext);
		/// <summary>
		/// SetLastError lets Marshal.GetLastWin32Error report the failure reason; pcbStructInfo
		/// carries the buffer size in and the needed or written size out, so a call with
		/// pvStructInfo set to IntPtr.Zero can ask for the size first.
		/// </summary>
		[DllImport("crypt32", EntryPoint = "CryptDecodeObject", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)] static extern internal bool CryptDecodeObject([In] uint dwCertEncodingType, [In] char lpszStructType, [In] IntPtr pbEncoded, [In] uint cbEncoded, [In] uint flags, [In, Out] IntPtr pvStructInfo, [In, Out] ref uint pcbStructInfo);
		/// <summary>
		/// dwFlags is passed by reference because the API reports verification results back through
		/// the same value.
		/// </summary>
		[DllImport("crypt32", EntryPoint = "CertGetIssuerCertificateFromStore", ExactSpelling = true, CharSet = CharSet.Ansi)] static extern internal IntPtr CertGetIssuerCertificateFromStore([In] IntPtr hCertStore, [In] IntPtr pSubjectContext, [In] IntPtr pPrevIssuerContext, [In, Out] ref uint dwFlags);
		/// <summary>
		/// pdwFlags goes in as the checks to perform and comes back with the result bits, so
		/// callers must inspect the value after the call as well as the return.
		/// </summary>
		[DllImport("crypt32", EntryPoint = "CertVerifySubjectCertificateContext", ExactSpelling = true, CharSet = CharSet.Ansi)] static extern internal bool CertVerifySubjectCertificateContext([In] IntPtr pSubject, [In] IntPtr pIssuer, [In, Out] ref uint pdwFlags);

		// Placeholder for the DER-encoded public key
		internal static byte[] PublicKeyData = new byte[74];
		/// <summary>
		/// Computed once when the class is initialized, so it stays 74 even if PublicKeyData is
		/// later assigned a different array.
		/// </summary>
		internal static int PublicKeyLength = PublicKeyData.GetLength(0);
	
		/// <summary>
		/// Count is a single byte, so it ranges 0 to 255, matching the 255 bytes of Data held
		/// inline.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)] internal struct SizedByteBuffer
		{
			public byte Count;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)] public byte[] Data;
		}
	
		/// <summary>
		/// The header is followed inline by 30 name entries, so the marshaled size of this struct
		/// is the size of the header plus 30 NameBuffer entries plus padding.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)] internal struct AdapterStatusBuffer
		{
			public AdapterStatus Header;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)] public NameBuffer[] Names;
			/// <summary>
			/// Names[ndx].Reset() mutates each array element in place because indexing a struct
			/// array yields the element itself, not a copy.
			/// </summary>
			public void Reset()
			{
				Header.Reset();
				Names = new NameBuffer[30];
				for (int ndx = 0; ndx < 30; ndx++)
				{
					Names[ndx].Reset();
				}
			}
		}
	
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)] internal struct NameBuffer
		{
			/// <summary>
			/// The name is a fixed 16-character ANSI buffer stored inline, followed by one flag
			/// byte and one type byte.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)] public string Name;
			public byte NameFlags;
			public byte NameType;
			public void Reset()
			{
				Name = string.Empty;
				NameFlags = NameType = 0;
			}
		}

	}
}

using System;
using Microsoft.Win32;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Collections;
using System.Text;
using System.ComponentModel;

namespace Infragistics.License
{
	/// <summary>
	/// Validates product registration, trial periods and product certificates on the local machine.
	/// </summary>
	public class LicenseValidator
	{
		#region Private constant members

		private const int checksumByteCount = 4;// bytes of the trailing checksum
		private const int pthArraySize = 2;// the number of paths: exe & editor
		private const uint uSleepMS = 0;   // + overhead
		private const int serialNumberKeyLength = 18;	 // "IGDLPP-CCCC-AAAA-BB"
		private const int registeredVersionLength = 7;// "Version"
		private const int xRefGuidLength = 11;// "{Version+L}"
		private const int psGuidLength = 9;// "00000000-"
		// Constant strings
		private const string serialNumberKeyName = "SerialNumber";
		private const string registeredVersionKeyName = "Version";
		private const string userNameKeyName = "UserName";
		private const string companyNameKeyName = "CompanyName";
		private const string productIDKeyName = "ProductID";
		private const string proxyStubClsid32KeyName = "ProxyStubClsid32";
		private const string interfaceKeyName = "Interface";
		private const string trialKey = "{Trial}";
		private const string errorKey = "{Error}";

		#endregion //Private constant members

		#region Private helper methods

		#region Decode
		
		/// <summary>
		/// Works on uppercase hex digits 0-9 and A-F. Dashes and braces are kept as they are but
		/// still advance the position n that is mixed into each digit. Each step chains on the
		/// previous input digit; only the low 4 bits of re are used.
		/// </summary>
		private string Decode( string s, byte re )
		{
			char[] t = s.ToCharArray();
			char c;
			int a, e;
			int p = re & 15;
			a = e = 0;
			for ( int n = 0; n < t.GetLength( 0 ); n++ )
			{
				c = t[n];
				switch ( c )
				{
					case '-':
					case '{':
					case '}':
						continue;
				}
				a = ( int )c;
				a = ( a > 57 ) ? ( a - 55 ) : ( a - 48 );
				e = a;
				a = p ^ a ^ ( n & 15 );
				p = e;
				a = ( a > 9 ) ? ( a + 55 ) : ( a + 48 );
				t[n] = ( char )a;
			}
			return new string( t );
		}
		
		/// <summary>
		/// Decodes the string, chaining each decoded digit into the next one.
		/// </summary>
		private string DecodeV2( string s, byte checksumByte )
		{
			char[] t = s.ToCharArray();
			char c;
			int a = 0;
			int p = checksumByte & 15;

			for ( int n = 0; n < t.GetLength( 0 ); n++ )
			{
				c = t[n];
				switch ( c )
				{
					case '-':
					case '{':
					case '}':
						continue;
				}
				a = ( int )c;
				a = ( a > 57 ) ? ( a - 55 ) : ( a - 48 );
				a = p ^ a ^ ( n & 15 );
				p = a;
				a = ( a > 9 ) ? ( a + 55 ) : ( a + 48 );
				t[n] = ( char )a;
			}
			return new string( t );
		}

		#endregion //Decode
		
		#region CalculateChecksum
		/// <summary>
		/// Adds seed squared plus each byte times (seed - index). With seed 13 and 16 bytes the
		/// weights run from 13 down to -2, so the last two bytes subtract from the sum.
		/// </summary>
		private int CalculateChecksum( byte[] bytes, int length, byte checksumByte )
		{
			int sum = checksumByte * checksumByte;
			
			for ( int i = 0; i < length; i++ )
			{
				sum += bytes[i] * ( checksumByte - i );
			}
			
			return sum;
		}
		#endregion //CalculateChecksum
		
		#region IsValidKey
		private bool IsValidKey( System.Guid registeredKey, System.Guid refGUID, ref int daysUsedOld, ref int daysUsed )
		{
			// The 16 key bytes are laid out as: 0-7 the OLE date of the last check, 8 the
			// days-used count, 9-11 the low three bytes of the refGUID checksum, 12-15 a checksum
			// over bytes 0-11. EncodeGUID writes this layout.
			byte[] bytes = registeredKey.ToByteArray();

			double delta = System.BitConverter.ToDouble( bytes, 0 ), d;
						
			DateTime then;
			
			try
			{
				then = DateTime.FromOADate( delta );
			}
			catch ( System.ArgumentOutOfRangeException )
			{
				return false;
			}
			
			daysUsed = daysUsedOld = bytes[8];
		    
		    // byte[ 8 ] the randomByte
		    int checksum = System.BitConverter.ToInt32( bytes, 8 ); // interprets byte[ 8 .. 11 ] as a number
		    									// but we use only 3 bytes (last one has the randomByte)
		    
		    int checksumcompare = ( int )( ( checksum & 0xffffff00 ) >> 8 ); //  ACTUAL ENCODED VALUE =  byte[ 9 .. 11 ]
		    															 // shift into byte[ 0 .. 2 ]
		    
		    int checksumactual = CalculateChecksum( refGUID.ToByteArray(), refGUID.ToByteArray().GetLength( 0 ), 13 ) & 0xffffff;
						
			// Only 24 bits are compared, because EncodeGUID's 4-byte copy at offset 9 loses its
			// top byte when bytes 12-15 are written over it.
			if ( checksumactual != checksumcompare ) // ChecksumByte must be 13 for the refGUID parameter
			{
				return false;
			}
			
		    // The last four bytes must equal the seed-37 checksum of the first twelve, so changing
		    // any earlier byte makes the key invalid.
		    int delta2 = System.BitConverter.ToInt32( bytes, bytes.GetUpperBound( 0 ) - 3 );
		    if ( delta2 != CalculateChecksum( bytes, bytes.GetLength( 0 ) - 4, 37 ) )
		    {
		    	return false;
		    }
		    
		    // Only whole calendar days count; the time of day is dropped from both dates.
		    TimeSpan ts = ( ( DateTime )DateTime.Now.Date ).Subtract( then.Date );
		    
		    d = ts.TotalDays;
		    // A check date in the future still counts as one day used.
		    if ( d < 0 )
		    {
		    	daysUsed++;
		        return true;
		    }
		    else if ( d < 1 )
		    {
		    	return true;
		    }
		    else if ( d < 5 )  // to prevent time manipulation attack
		    {
		    	daysUsed++;
		    	return true;
		    }
		    
		    // From 5 days on, the charge is 2 days per elapsed week. Example: 14 days gives 2 *
		    // (14 / 7) = 4.
		    d = 2 * ( d / 7 );
		         
			// The count is capped at 21, which keeps it within one byte when EncodeGUID stores it.
			if ( daysUsed + d > 20 )
			{
				daysUsed = 21;
			}
			else
			{
				// The fractional part of d is truncated here. Example: 10 days gives d = 2.857...,
				// which adds 2.
				daysUsed = daysUsed + ( int )d;
			}
			
			return true;
		}
		#endregion //IsValidKey
		
		#region EncodeGUID
		private System.Guid EncodeGUID( byte day, System.Guid refGUID )
		{
			byte[] bytes = new byte[16];
			
			// Storing today's date as the check date means the next elapsed-days count is measured
			// from this call.
			byte[] temp = System.BitConverter.GetBytes( ( ( DateTime )DateTime.Now.Date ).ToOADate() );
			
			temp.CopyTo( bytes, 0 );
			
			int checkSum = CalculateChecksum( refGUID.ToByteArray(), refGUID.ToByteArray().GetLength( 0 ), 13 );
			
			bytes[8] = day;
			// This writes four bytes into 9-12. Byte 12 is overwritten on the next step, so only
			// the low three bytes are kept, as IsValidKey expects.
			System.BitConverter.GetBytes( checkSum ).CopyTo( bytes, 9 );

		    // The seed-37 checksum covers bytes 0-11 only, which is everything written so far.
		    int sum = CalculateChecksum( bytes, bytes.GetLength( 0 ) - 4, 37 );
			System.BitConverter.GetBytes( sum ).CopyTo( bytes, 12 );
			
			return new Guid( bytes );			
		}
		#endregion //EncodeGUID

		#region ReformatKey
		/// <summary>
		/// function to remove extra - and format key, but maintain the other lengths
		/// </summary>
		/// <param name="key">the key to format</param>
		/// <returns>formatted key</returns>
		string ReformatKey( string key )
		{
			// Only an 18-character key is regrouped, as 4-7-7 with two dashes, giving 20
			// characters. Null or any other length is returned unchanged.
			if ( key == null || key.Length != serialNumberKeyLength )//"IGDLPP-CCCC-AAAA-BB"
				return key;

			StringBuilder	formattedKey = new StringBuilder( serialNumberKeyLength + 2);
			formattedKey.Append(key.Substring(0, 4));
			formattedKey.Append('-');
			formattedKey.Append(key.Substring(4, 7));
			formattedKey.Append('-');
			formattedKey.Append(key.Substring(11, 7));
			return formattedKey.ToString();
		}
		#endregion //ReformatKey
		
		#region ValidateClient
		/// <summary>
		/// function to see if the certificate was issued for one of the adapters or drives on the machine 
		/// </summary>
		/// <param name="hCertificate">the product certificate context</param>
		/// <returns></returns>
		private bool ValidateClient( IntPtr hCertificate )
		{
			bool bValidClientAddress = false;

			// The store is closed on every path after a successful open, because the only early
			// return happens before the loop.
			IntPtr hStore = NativeMethods.CertOpenSystemStoreA( 0, "CA" );
			uint uSelectionFlags = 1; // verify the signature
			if ( hStore == IntPtr.Zero )
				return bValidClientAddress;

			IntPtr hIssuer = IntPtr.Zero;
			do
			{
				hIssuer = NativeMethods.CertGetIssuerCertificateFromStore( hStore, hCertificate, hIssuer, ref uSelectionFlags );

				if ( hIssuer != IntPtr.Zero )
				{
					// Get the issuer certificate information.
					NativeMethods.CertPairBlob issuerContext = 
						( NativeMethods.CertPairBlob )Marshal.PtrToStructure(
						hIssuer, typeof( NativeMethods.CertPairBlob ) );
					NativeMethods.CertInfo issuerInfo = 
						( NativeMethods.CertInfo )Marshal.PtrToStructure(
						issuerContext.Handle, typeof( NativeMethods.CertInfo ) );

					// Copy the issuer key to a byte array
					byte[] keybytes = new byte[ ( int )issuerInfo.Extensions.Blob.Size ];
					Marshal.Copy( issuerInfo.Extensions.Blob.Pointer, keybytes, 0, ( int )issuerInfo.Extensions.Blob.Size );

					// An issuer key of the same length as PublicKeyData must match it byte for
					// byte, or that issuer is skipped. Keys of any other length go on to
					// verification.
					if ( keybytes.Length == NativeMethods.PublicKeyData.Length )
					{
						byte[] publicKey = NativeMethods.PublicKeyData;
						bool bsame = true;

						for ( int ind = 0; ind < keybytes.Length; ind++ )
						{
							if ( keybytes[ ind ] != publicKey[ ind ] )
							{
								bsame = false;
								break;
							}
						}

						if ( !bsame )
							continue;
					}

					// Verify the certificate against its issuer.
					uSelectionFlags = 1;
					bool ok = NativeMethods.CertVerifySubjectCertificateContext( hCertificate, hIssuer, ref uSelectionFlags );
					if ( ok )
					{
						NativeMethods.CertPairBlob certContext = 
							( NativeMethods.CertPairBlob )Marshal.PtrToStructure(
							hCertificate, typeof( NativeMethods.CertPairBlob ) );
						NativeMethods.CertInfo certinfo = 
							( NativeMethods.CertInfo )Marshal.PtrToStructure(
							certContext.Handle, typeof( NativeMethods.CertInfo ) );

						// Get the client extension.
						IntPtr hExtension = NativeMethods.CertFindExtension( "0.1.2.3.4.5.6.2", certinfo.Count, certinfo.Handle );
						if ( hExtension != IntPtr.Zero ) 
						{
							NativeMethods.CertExtensionEntry extension = 
								( NativeMethods.CertExtensionEntry )Marshal.PtrToStructure(
								hExtension, typeof( NativeMethods.CertExtensionEntry ) );

							// Decode the extension value
							IntPtr pdata = IntPtr.Zero;
							uint aresult = 0;
							ok = false;
							// The first call passes a null buffer so that it only reports the
							// required size in aresult. It is tried at most twice.
							for ( int tries = 0; tries < 2; tries++ )
							{
								ok = NativeMethods.CryptDecodeObject( 65537, '\u0006', extension.Value.Pointer, extension.Value.Size, 1, pdata, ref aresult );
								if ( aresult > 0 )
									break;
							}

							if ( aresult != 0 )
							{
								pdata = Marshal.AllocCoTaskMem( ( int )aresult );
								try
								{
									ok = NativeMethods.CryptDecodeObject( 65537, '\u0006', extension.Value.Pointer, extension.Value.Size, 1, pdata, ref aresult );
									if ( pdata != IntPtr.Zero )
									{
										if ( ok )
										{
											NativeMethods.AlgorithmIdentifier usage = 
												( NativeMethods.AlgorithmIdentifier )Marshal.PtrToStructure(
												pdata, typeof( NativeMethods.AlgorithmIdentifier ) );

											string usageDetails = Marshal.PtrToStringAnsi(
												usage.Parameters.Pointer,
												( int )usage.Parameters.Size );

											// The extension holds machine ids separated by dashes.
											// One match with a local id is enough.
											string[] mdeTms = usageDetails.Split( '-' );

											if ( IDsInRegistry( mdeTms ) )
											{
												bValidClientAddress = true;
												break;
											}
										}
									}
								}
								finally
								{
									// Always free coptask memory that has been allocated.
									if ( pdata != IntPtr.Zero )
										Marshal.FreeCoTaskMem( pdata );
								}
							}
						}
					}
				}
			} while ( hIssuer != IntPtr.Zero );

			if ( hIssuer != IntPtr.Zero )
				NativeMethods.CertFreeCertificateContext( hIssuer );

			NativeMethods.CertCloseStore( hStore, 2 );

			return bValidClientAddress;
		}
		#endregion //ValidateClient
		
		#region IDsInRegistry
		private bool IDsInRegistry( string[] IDs )
		{
			// If the TMS array was null or zero-length it is not found
			if ( IDs == null || IDs.Length == 0 )
				return false;

			// Compare the data in the tms array against the ids of this machine.
			// If there is a match, it is found.
			string[] localIDs = GetLocalIDs();

            foreach ( string id in IDs )
			{
				for ( int ind = 0; ind < localIDs.GetLength( 0 ); ind++ )
				{
					if ( localIDs[ind].Equals( id ) )
						return true;
				}
			}
			return false;
		}
		#endregion //IDsInRegistry
		
		#region GetLocalIDs
		/// <summary>
		/// The MAC id is 10000 plus the sum of six bytes, so it lies in 10000..11530. A drive id is
		/// the sum of four bytes, so it lies in 0..1020. The two kinds of id therefore never
		/// collide.
		/// </summary>
		private string[] GetLocalIDs()
		{
			ArrayList tms = new ArrayList();

			// Always check the macaddress
			uint macid = GetMacAddress();
			if ( macid != 0 )
				tms.Add( macid.ToString() );

			// Checking the volumne serial numbers of the fixed drives
			string[] drives = System.Environment.GetLogicalDrives();
			uint serialNumber;
			byte[] @sbyte;
			uint sum;
			foreach ( string drive in drives )
			{
				// Type 3 is a fixed drive. Other drive types are not included.
				if ( NativeMethods.GetDriveTypeA( drive ) == 3 ) // fixed drive
				{
					serialNumber = 0; // note: this byref argument mucst be set to 0
					
					NativeMethods.GetVolumeInformationA( 
						drive, 
						null, 
						0, 
						ref serialNumber, 
						0, 
						0, 
						null, 
						0 );

					@sbyte = System.BitConverter.GetBytes( serialNumber );
					sum = 0;
					for ( int ind = 0; ind < @sbyte.GetLength( 0 ); ind++ )
					{
						sum += @sbyte[ind];
					}
					tms.Add( sum.ToString() );
				}
			}
			
			return ( string[] )tms.ToArray( typeof( string ) );
		}

		#endregion //GetLocalIDs
		
		#region GetMacAddress
		/// <summary>
		/// This function returns an unsigned 4 byte value computed from the MAC address:
		/// the sum of its bytes plus 10000.
		/// </summary>
		/// <returns>An unsigned 4 byte representation of the MAC address, or 0 if none was found</returns>
		private uint GetMacAddress()
		{
			uint macid = 0;

			byte[] macbytes = new byte[ 6 ];

			if ( !GetAdapter( ref macbytes ) )
				return 0;

			// Add the secondary value to the string
			for ( int ind = 0; ind < 6; ind++ )
				macid += macbytes[ind];

			macid += 10000;

			return macid;
		}
		#endregion //GetMacAddress

		#region GetAdapter
		/// <summary>
		/// addr must hold at least 6 bytes. Only the address of the first adapter whose status
		/// query succeeds is returned.
		/// </summary>
		private bool GetAdapter( ref byte[] addr )
		{
			NativeMethods.NetbiosControlBlock option = new NativeMethods.NetbiosControlBlock();
			NativeMethods.SizedByteBuffer mtable = new NativeMethods.SizedByteBuffer();
			NativeMethods.AdapterStatusBuffer atable = new NativeMethods.AdapterStatusBuffer();

			// Enumerate the LAN adapters.
			IntPtr pointer = Marshal.AllocCoTaskMem( Marshal.SizeOf( mtable ) );
			option.Command = 55; // NCBENUM
			option.Buffer = pointer;
			option.BufferLength = ( ushort )Marshal.SizeOf( mtable );
			byte isucess = NativeMethods.Netbios( ref option );
			mtable = ( NativeMethods.SizedByteBuffer )Marshal.PtrToStructure( pointer, typeof( NativeMethods.SizedByteBuffer ) );
			Marshal.FreeCoTaskMem( pointer );

			if ( isucess != 0 )
				return false;
			for ( int ri = 0; ri < mtable.Count; ri++ )
			{
				// Reset the adapter
				option.Reset();
				option.Command = 50; // NCBRESET
				option.LanaNumber = mtable.Data[ri];
				isucess = NativeMethods.Netbios( ref option );

				// Get the adapter status
				option.Reset();
				atable.Reset();
				option.Command = 51; // NCBASTAT
				option.LanaNumber = mtable.Data[ri];
				option.CallName = new string( '*', 1 ).PadRight( 16, ' ' );
				// The buffer is sized for the status header plus 30 name entries.
				option.BufferLength = ( ushort )( 30 * Marshal.SizeOf( atable.Names[0] ) + Marshal.SizeOf( atable.Header ) );
				pointer = Marshal.AllocCoTaskMem( ( int )option.BufferLength );
				option.Buffer = pointer;
				isucess = NativeMethods.Netbios( ref option );
				NativeMethods.AdapterStatus irow = ( NativeMethods.AdapterStatus )Marshal.PtrToStructure( pointer, typeof( NativeMethods.AdapterStatus ) );
				Marshal.FreeCoTaskMem( pointer );

				if ( isucess == 0 )
				{
					for ( int i = 0; i < 6; i++ )
						addr[i] = irow.Address[i];
					return true;
				}
			}
			return false;
		}
		#endregion //GetAdapter

		#region UsageDetail
		private string UsageDetail( byte major, byte minor )
		{
			System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
			strBuilder.Append("Version");
			strBuilder.Append(major);

			//If there is a minor version then concatenate the minor version number.
			if (minor > 0)
			{
				strBuilder.Append('.');
				strBuilder.Append(minor);
			}
			return strBuilder.ToString();
		}
		#endregion //UsageDetail

		#region 	XRefValue
		private System.Guid XRefValue( System.Guid daid, byte major, byte minor )
		{
			int daMajor = major;
			int daMinor = minor;
			
			string guid = daid.ToString( "B", null ); // The "B" specification format (see note)  returns the value as 8-4-4-4-12 surrounded by braces 
			guid = guid.ToUpper( CultureInfo.CurrentCulture );
			// Each pass takes only the low 4 bits of the value. Example: major 20 runs Decode with
			// 20 and then with 4. A value of 0 runs no pass.
			for ( ; daMajor > 0; daMajor -= 16 )
			{
				guid = Decode( guid, ( byte )daMajor );
			}

			for ( ; daMinor > 0; daMinor -= 16 )
			{
				guid = Decode( guid, ( byte )daMinor ); 
			}           
			return new Guid( guid );
		}
		#endregion //XRefValue

		#endregion //Private helper methods
		
		#region DaysRemainingBeforeTimeOut

		/// <summary>
		/// function to handle the expriation of license due to max trial period excess and to
		/// return how may days are remaining (as an int) in trial period
		/// </summary>
		/// <param name="maxUsageDaysAllowed">the number of trial days allowed</param>
		/// <param name="regKeyProductName">the key name</param>
		/// <param name="majorVersion">the major version</param>
		/// <param name="minorVersion">the minor version</param>
		/// <param name="xRefGuid">the reference key</param>
		/// <returns>the remaining trial days, or -1 if the trial information is missing or invalid</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public int DaysRemainingBeforeTimeOut( int maxUsageDaysAllowed, string regKeyProductName, 
			byte majorVersion, byte minorVersion, Guid xRefGuid )
		{
			RegistryKey languageKey = null;
			RegistryKey classesKey = null;
			RegistryKey usageKey = null;
			RegistryKey serialKey = null;
			RegistryKey xrefKey = null;
			RegistryKey proxyKey = null;
			RegistryKey classProxyKey = null;
			RegistryKey storedKey = null;

			try
			{
				// The reference GUID is transformed by the version numbers first, so each version
				// keeps its own cross-reference key.
				xRefGuid = XRefValue( xRefGuid, majorVersion, minorVersion );
				classesKey = Registry.ClassesRoot.OpenSubKey( regKeyProductName, true );

				if ( classesKey == null )
					return -1;
				
				string langname = UsageDetail( majorVersion, minorVersion );
				languageKey = classesKey.OpenSubKey( langname, true );

				if ( languageKey == null )
					return -1;

				usageKey = languageKey.OpenSubKey( productIDKeyName );
				//This condition will be true if there is no Product ID.
				if ( usageKey == null )
					return -1;	
	
				// retrieve the product ID from the regPath + "\\ProductId"
				string productID = usageKey.GetValue( null ) as string;
				
				// decodes the product id to an encoded version of the serialKey
				string encodedSerialNumber = DecodeV2( productID, 7 ); 
				
				serialKey = Registry.ClassesRoot.OpenSubKey( interfaceKeyName, true );

				if ( serialKey == null )
					return -1;

				// open the interface key named after the encoded serial number
				xrefKey = serialKey.OpenSubKey( encodedSerialNumber, true );

				if ( xrefKey == null )
					return -1;

				// max 38 bytes for the xRefGuid in byte representation
				string	xRefBytesString = xRefGuid.ToString( "B", null );

				// makes a xReference to the one of the subkeys of the base key
				string encodedSerialNumberLower  = Decode( encodedSerialNumber, xRefGuidLength );
				
				proxyKey = serialKey.OpenSubKey( xRefBytesString, true );

				// On first use the cross-reference key is created and seeded with the expected
				// value, so the comparison below passes.
				if ( proxyKey == null )
				{
					proxyKey = serialKey.CreateSubKey( xRefBytesString );
					classProxyKey = proxyKey.CreateSubKey( proxyStubClsid32KeyName );
					classProxyKey.SetValue( null, encodedSerialNumberLower );
				}
				if ( classProxyKey == null )
				{
					classProxyKey = proxyKey.OpenSubKey( proxyStubClsid32KeyName );
				}

				if ( classProxyKey == null )
					return -1;

				// get the register value and validate it against the key w/ the substring * Length
				string xRefKeyValue = classProxyKey.GetValue( null ) as string;

				// A mismatch between the stored cross-reference and the value derived from the
				// product ID rejects the trial.
				if ( !encodedSerialNumberLower.Equals( xRefKeyValue ) )
					return -1;

				// open the regpath /interface/encodedSerialNumber/ProxyStubClsid32 key
				storedKey = xrefKey.OpenSubKey( proxyStubClsid32KeyName, true );
				if ( storedKey == null )
					return -1;

				// retreive the reg value once again
				string preRegisteredKey = storedKey.GetValue( null ) as string;
				Guid registeredKey = new Guid( preRegisteredKey );
				Guid refValue  = new Guid( encodedSerialNumberLower );
				
				int daysUsedOld = 0;
				int daysUsed = 0;
				if ( !IsValidKey( registeredKey, refValue, ref daysUsedOld, ref daysUsed ) )
				{
					return -1;
				}
				
				// store the updated usage count
				if ( daysUsed > daysUsedOld )
				{
					Guid newKey = EncodeGUID( ( byte )daysUsed, refValue );
					storedKey.SetValue( null, newKey.ToString( "B", null ) );
				}
				// The result can be negative once daysUsed passes maxUsageDaysAllowed. It is at
				// most 21 days subtracted.
				return maxUsageDaysAllowed - daysUsed;
			}
			catch (System.Exception exc )
			{
				// Every failure, including a malformed stored GUID, is rethrown wrapped, not
				// turned into -1.
				throw new System.Exception( "Error while determining remaining days.", exc );
			}
			finally
			{
				if ( classesKey != null )
					classesKey.Close();
				if ( languageKey != null ) 
					languageKey.Close();
				if ( usageKey != null )
					usageKey.Close();
				if ( proxyKey != null )
					proxyKey.Close();
				if ( xrefKey != null )
					xrefKey.Close();
				if ( serialKey != null )
					serialKey.Close();
				if ( classProxyKey != null )
					classProxyKey.Close();
				if ( storedKey != null )
					storedKey.Close();
			}
		}

		#endregion //DaysRemaningBeforeTimeOut
		
		#region HasValidProductCertificate
		/// <summary>
		/// function to check to validate the product based on the key 
		/// </summary>
		/// <param name="cdkey">key string w/ -</param>
		/// <returns>true if valid, false if not</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool HasValidProductCertificate( string cdkey )
		{
			bool result = false;
			string checkkey = ReformatKey( cdkey );
			try
			{
				// Open the certificate store
				IntPtr hStore = NativeMethods.CertOpenSystemStoreA( 0, "CA" );
				if ( hStore == IntPtr.Zero )
					return false;

				// Enumerate the certificates.
				string aList = "Beldebex";
				IntPtr hCertificate = IntPtr.Zero;
				do
				{
					hCertificate = NativeMethods.CertFindCertificateInStore( 
						hStore, 
						65537, 
						0, 
						524292, 
						aList, 
						hCertificate );

					if ( hCertificate != IntPtr.Zero )
					{
						// Get the certificate information
						NativeMethods.CertPairBlob certContext = ( NativeMethods.CertPairBlob )Marshal.PtrToStructure(
							hCertificate, typeof( NativeMethods.CertPairBlob ) );
						NativeMethods.CertInfo certinfo = ( NativeMethods.CertInfo )Marshal.PtrToStructure(
							certContext.Handle, typeof( NativeMethods.CertInfo ) );
					
						// Get the product extension.
						IntPtr hExtension = NativeMethods.CertFindExtension( "0.1.2.3.4.5.6.1", certinfo.Count, certinfo.Handle );
						if ( hExtension != IntPtr.Zero ) 
						{
							NativeMethods.CertExtensionEntry extension = ( NativeMethods.CertExtensionEntry )Marshal.PtrToStructure(
								hExtension, typeof( NativeMethods.CertExtensionEntry ) );

							try
							{
								IntPtr pointer = IntPtr.Zero;
								uint aresult = 0;
								bool worked = false;
								for ( int tries = 0; tries < 2; tries++ )
								{
									worked = NativeMethods.CryptDecodeObject( 
										65537, 
										'\u0006', 
										extension.Value.Pointer, 
										extension.Value.Size, 
										1, 
										pointer, 
										ref aresult );
									if ( aresult > 0 )
										break;
								}

								// A size of zero means the extension could not be decoded, so the
								// next certificate is tried.
								if ( aresult == 0 )
									continue;

								pointer = Marshal.AllocCoTaskMem( ( int )aresult );
								try
								{
									worked = NativeMethods.CryptDecodeObject( 
										65537, 
										'\u0006', 
										extension.Value.Pointer, 
										extension.Value.Size, 
										1, 
										pointer, 
										ref aresult );

									if ( pointer != IntPtr.Zero )
									{
										if ( worked )
										{
											NativeMethods.AlgorithmIdentifier usage =
												( NativeMethods.AlgorithmIdentifier )Marshal.PtrToStructure(
												pointer, typeof( NativeMethods.AlgorithmIdentifier ) );

											string usageDetails = Marshal.PtrToStringAnsi(
												usage.Parameters.Pointer,
												( int )usage.Parameters.Size );

											// The comparison is ordinal and case-sensitive against
											// the reformatted key.
											if ( usageDetails.Equals( checkkey ) )
											{
												result = true;
												break;
											}
										}
									}
								}
								finally
								{
									// Always free coptask memory that has been allocated.
									if ( pointer != IntPtr.Zero )
										Marshal.FreeCoTaskMem( pointer );
								}
							}
							catch ( System.Exception ) { }
						}
					}
				}
				while ( hCertificate != IntPtr.Zero );

				if ( hCertificate != IntPtr.Zero )
				{
					if ( result )
						result = ValidateClient( hCertificate );
					NativeMethods.CertFreeCertificateContext( hCertificate );
				}

				NativeMethods.CertCloseStore( hStore, 2 );
			}
			catch (System.Exception ) { return false; }

			return result;
		}
		#endregion //HasValidProductCertificate

		#region GetRegistryInfo
		/// <summary>
		/// Get the Registry Information from the product\version\userName, companyName and cdKey
		/// </summary>
		/// <param name="regKeyProductName">The product name that is apart of the registry path</param>
		/// <param name="majorVersion">The major version that is apart of the registry path</param>
		/// <param name="minorVersion">The minor version that is apart of the registry path</param>
		/// <param name="cdKey">The current cdKey value from the registry, "{Trial}" if the value is missing or empty, or "{Error}" on an exception</param>
		/// <param name="userName">The user name value from the registry.</param>
		/// <param name="companyName">The company name value from the registry</param>
		/// <returns>True if accessing the registry is successful</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool GetRegistryInfo( string regKeyProductName, byte majorVersion, byte minorVersion, ref string cdKey, ref string userName, ref string companyName )
		{
			if ( regKeyProductName == null )
				return false;
			
			bool ret = false;
			RegistryKey classesKey = null;
			RegistryKey baseKey = null;
			RegistryKey cdkey = null;
			RegistryKey companyKey = null;
			RegistryKey userKey = null;
			try
			{
				classesKey = Registry.ClassesRoot.OpenSubKey( regKeyProductName );
				if ( classesKey == null )
					return false;

				string langname = UsageDetail( majorVersion, minorVersion );
				baseKey = classesKey.OpenSubKey( langname );
				if ( baseKey == null )
					return false;

				userKey = baseKey.OpenSubKey( userNameKeyName );
				if ( userKey == null )
					return false;
				// userName and companyName can already be set when a later key is missing and
				// false is returned.
				userName = userKey.GetValue( null ) as string;

				companyKey = baseKey.OpenSubKey( companyNameKeyName );
				if ( companyKey == null )
					return false;
				companyName = companyKey.GetValue( null ) as string;

				cdkey = baseKey.OpenSubKey( serialNumberKeyName );
				// A missing or empty serial number is reported as the trial marker while still
				// returning true.
				if ( cdkey == null || ( string )cdkey.GetValue( null ) == System.String.Empty )
					cdKey = trialKey;
				else
					cdKey = cdkey.GetValue( null ) as string;
				ret = true;
			}
			catch (System.Exception )
			{
				// On an exception only cdKey is set, to the error marker; the method returns
				// false.
				cdKey = errorKey;
			}
			finally
			{
				if ( cdkey != null )
					cdkey.Close();
				if ( companyKey != null )
					companyKey.Close();
				if ( userKey != null )
					userKey.Close();
				if ( baseKey != null )
					baseKey.Close();
				if ( classesKey != null )
					classesKey.Close();
			}

			return ret;
		}		
		#endregion //GetRegistryInfo
		
		#region GetNewerVersions
	/// <summary>
	/// function to search the subkeys of the product key for newer versions of the license key and
	/// add them to the given lists
	/// </summary>
	/// <param name="regKeyProductName">the key to search for newer versions on the machine</param>
	/// <param name="majorVersion">major version</param>
	/// <param name="minorVersion">minor version</param>
	/// <param name="newerMajorVersions">receives the major versions found</param>
	/// <param name="newerMinorVersions">receives the matching minor versions</param>
	/// <returns>true if the product key was read</returns>
	[EditorBrowsable( EditorBrowsableState.Never )]
    public bool GetNewerVersions( string regKeyProductName, byte majorVersion, byte minorVersion, ArrayList newerMajorVersions, ArrayList newerMinorVersions )
		{
			RegistryKey classesKey = null;
			if ( regKeyProductName == null )
				return false;

			try
			{
				classesKey = Registry.ClassesRoot.OpenSubKey( regKeyProductName );
				if ( classesKey == null )
					return false;

				string[] subKeyNames = classesKey.GetSubKeyNames();
				// A product key with no subkeys returns false, and the lists are not changed.
				if ( subKeyNames.Length == 0 )
					return false;
				
				foreach ( string keyName in subKeyNames )
				{
					// Entries are added to both lists in step, so index i of one list matches
					// index i of the other.
					if (keyName.StartsWith(registeredVersionKeyName))
					{
						try
						{
							string majorMinorVersions = keyName.Substring(registeredVersionKeyName.Length);							
							int dotIndex = majorMinorVersions.IndexOf('.');
							// A major-only key counts as major.0 and is listed only when its major
							// is greater than majorVersion.
							if (dotIndex == -1)
							{								
								//no dot.  this is a major version only.								
								byte majorVersionToCheck = byte.Parse(majorMinorVersions, null);
								if (majorVersionToCheck <= majorVersion)
									continue;
								
									newerMajorVersions.Add(majorVersionToCheck);
								    newerMinorVersions.Add((byte)0);
							}
							else
							{								
								byte majorVersionToCheck = byte.Parse(majorMinorVersions.Substring(0, dotIndex), null);
								if (majorVersionToCheck < majorVersion)
									continue;

								byte minorVersionToCheck = byte.Parse(majorMinorVersions.Substring(dotIndex+1), null);
								// A dotted key is newer if its major is higher, or the major is
								// equal and the minor is higher. Example: from 5.2, "Version5.3"
								// and "Version6.0" are listed, "Version5.2" is not.
								if (majorVersionToCheck == majorVersion && minorVersionToCheck <= minorVersion)
									continue;

									newerMajorVersions.Add(majorVersionToCheck);
								    newerMinorVersions.Add(minorVersionToCheck);
							}
						}
							//byte.Parse and Substring may throw exceptions, but we don't care about them.
						catch
						{
						}
					}
				}

				return true;
			}
			catch (System.Exception )
			{
				return false;
			}
			finally
			{
				if ( classesKey != null )
					classesKey.Close();
			}
		}
		
		#endregion //GetNewerVersions
	}  

}

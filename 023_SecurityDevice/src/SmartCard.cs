using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Principal;
namespace SecurityDevice
{
  public class SmartCard : MarshalByRefObject, ISecurityDeviceInterface, IDisposable 
	{	/// Constructor for object
		public SmartCard()
		{
            eSecurityKeyItems = new SecurityKeyCollection();
            this.Modified = true;
            this.AdminAuthenticated = false;
            this.EncryptEnabled = true;
		}

		/// Destructor for object -- make sure we disconnect from the SC
		~SmartCard()
		{
			// disconnects us from the session, etc.
			this.Close();
			Dispose(false);
		}

		//Calling this just connects us but doesn't modify data.
		public void InitializeDevice(string passWord, bool showGui)
		{
			// did the user close out of the app without releasing
			// the interface. Reinstantiate and Close it.
			disposed = false;

			try
			{
				byte[] byPasswordData = new Byte[PWDINPUTLENGTH];
				
				//No SC name set previously
				if (CARDNAME.Length == 0)
				{
					CARDLIST = getCardNames();
					if (CARDLIST.Count == 1)
					{
						//only one Smart Card in the list
						CARDNAME = CARDLIST[0].ToString();
					}
					else if (CARDLIST.Count > 1)
					{
						// try to find a Smart Card with the user name applied
						int matches = 0;
						int matchPos = 0;
						for (int ctr = 0; ctr < CARDLIST.Count; ctr++)
						{
							try
							{
								if (AttachToCard(CARDLIST[ctr].ToString(), showGui))
								{
									// connection succeeded
									if (GetPasswordBytes(passWord, ref byPasswordData))
									{
										uint returnValue = (uint) 0;
										returnValue = wrapper_.hScwAuthenticateName(BASEACCOUNT, byPasswordData,PWDINPUTLENGTH);
										if (!(Failed((uint)returnValue)) )
										{
											matches++;
											matchPos = ctr;
										}
									}
								}
							}
							catch (SecurityDeviceException)
							{
								//This just indicates the connect or authenticate wasn't successful.
							}
						}
						if (matches == 1)
						{
							CARDNAME = CARDLIST[matchPos].ToString();
						}
						else
						{
							// More than one card matches criteria -- let the user pick.
							CARDNAME = this.getCardName(CARDLIST);
						}
					}
				}

				//Try to connect to the SC
				if (AttachToCard(CARDNAME, showGui) != true)
				{
					// Failed to connect to the SC
					throw new SecurityObjectException("Error" , null, 30001u);
				}

                if (GetPasswordBytes(passWord, ref byPasswordData))
                {
                    uint returnCode = (uint)0;
                    returnCode = wrapper_.hScwAuthenticateName(BASEACCOUNT, byPasswordData, PWDINPUTLENGTH);
                    if (Failed((uint)returnCode))
                    {
                        throw new SmartCardException("Error in Initialize", null, (uint)returnCode);
                    }
				}
                else
                {
                    throw new SecurityObjectException("Error in Initialize", null, 30008u);
                }
			}
			catch (SecurityDeviceException)
			{
				Close();
				throw;
			}

		}

		/// <summary>
		/// Find all smart card names
		/// </summary>
		/// <returns>ArrayList containing all smart card names</returns>
		private ArrayList getCardNames()
		{
			return wrapper_.getCardNames();
		}

		/// <summary>
		/// Show select list form
		/// </summary>
		/// <param name="cardList"></param>
		/// <returns>Selected card name</returns>
		private string getCardName(ArrayList cardList)
		{
			return wrapper_.getCardName(cardList);
		}

		/// Authenticate as user or administrator and load the security keys
		public void AuthenticateUser(string application, string fileName, string password, bool admin)
		{
			
            this.AuthenticateUserEX(application, fileName, password, admin);
            try
            {
                ReadValuesFromSD();
            }
            catch (SecurityDeviceException)
            {
                //This call just sets the objects property values.
            }
		}

        public void AuthenticateUserEX(string application, string fileName, string password, bool admin)
        {
            uint returnCode;

            string lpAccountName = GetAccountName(application, admin);
            try
            {
                //Authenticate to the existing smart card file
                byte[] byPasswordData = new Byte[PWDINPUTLENGTH];
                if (GetPasswordBytes(password, ref byPasswordData))
                {
                    returnCode = wrapper_.hScwAuthenticateName(lpAccountName, byPasswordData, (byte)byPasswordData.Length);
                    if (Failed(returnCode))
                    {
                        throw new SmartCardException("Error-AuthenticateUserEx", null, (uint)returnCode);
                    }
                }
                else
                {
                    throw new SecurityObjectException("Error", null, 30008u);
                }
                //pre-set the file path
                this.strFilePath = String.Format(CultureInfo.InvariantCulture, "/{0}/{1}", application, fileName);
                this.strAppName = application;

                //we're specifically logging on as admin
                if (admin == true)
                {
                    //get the password
                    this.strAdminPwd = this.GetPasswordString(password);
                    this.AdminAuthenticated = true;

                    string strUserPwdPath = String.Format(CultureInfo.InvariantCulture, "/s/k/{0}", GetAccountName(application, false));
                    byte[] data = new byte[PWDINPUTLENGTH];
                    byte size = 0;

                    //read in the password value
                    returnCode = wrapper_.hScwReadFileByName(strUserPwdPath, ref data, 6, PWDINPUTLENGTH, ref size);
                    if (Failed(returnCode))
                    {
                        throw new SmartCardException("Error-AuthenticateUserEx", null, (uint)returnCode);
                    }

                    if (size == PWDINPUTLENGTH)
                    {
                        string strTmp = String.Empty;
                        for (int j = 0; j < PWDINPUTLENGTH; j++)
                        {
                            // append new characters
                            strTmp += Convert.ToChar(data[j], CultureInfo.InvariantCulture);
                        }

                        strTmp = strTmp.PadRight((int)PWDINPUTLENGTH, '\0');
                        this.strUserPwd = this.GetPasswordString(strTmp);
                    }
                    else
                    {
                        throw new SecurityObjectException("Error-AuthenticateUserEx", null, 30030u);
                    }
                }
                else
                {
                    this.AdminAuthenticated = false;
                    this.strUserPwd = this.GetPasswordString(password);
                }
            }
            catch (SecurityDeviceException)
            {

                this.AdminAuthenticated = false;
                this.strAdminPwd = String.Empty;
                this.strUserPwd = String.Empty;
                this.strAppName = String.Empty;
                this.strFilePath = String.Empty;

                this.wrapper_.hScwDeauthenticateName(lpAccountName);
                throw;
            }
        }

		
		/// Setup and secure the new Application
		public void SetupData(string application, string fileName, string userPassword, string adminPassword)
		{
			try
			{
                this.SetupDataCommon(application, fileName, userPassword, adminPassword);
                //Authenticate as Administrator so that the initial
                // values can be written to the Smart Card.
                //Authenticate as Admin and write empty data to file.
                this.AuthenticateUser(application, fileName, adminPassword, true);
				Modified = false;
			}
			catch(SecurityDeviceException)
			{
				// Clear the application from the SC
				// since it is in an unusable state
				this.EraseApplication(application);
				throw;
			}
		}
				
		public void SetupDataEX(string application, string fileName, string userPassword, string adminPassword)
		{
			try
			{
                this.SetupDataCommon(application, fileName, userPassword, adminPassword);

                //Authenticate as Administrator so that the initial
                // values can be written to the Smart Card.
                //Authenticate as Admin and write empty data to file.
                this.AuthenticateUserEX(application, fileName, adminPassword, true);
				Modified = false;
			}
			catch(SecurityDeviceException)
			{
				// Clear the application from the SC
				// since it is in an unusable state
				this.EraseApplication(application);
				throw;
			}
		}

        private void SetupDataCommon(string application, string fileName, string userPassword, string adminPassword)
        {
            try
            {
                this.EraseApplication(application);
                uint dwReturnValue = (uint)0;
                string smartCardDir = "/s/a/" + application;
                string appPath = '/' + application;
                string filePath = appPath + '/' + fileName;
                string accountPath = "/s/k/";
                accountPath += this.GetAccountName(application, true);
                string userAccountPath = "/s/k/";
                userAccountPath += this.GetAccountName(application, false);

                // Step 1) - create the password files on the smart card
                this.CreateKptFile(accountPath, adminPassword);
                this.CreateKptFile(userAccountPath, userPassword);

                // Step 2) - authenticate for this transaction
                //Authenticate to the existing smart card file
                byte[] byPasswordData = new Byte[PWDINPUTLENGTH];
                if (this.GetPasswordBytes(adminPassword, ref byPasswordData))
                {
                    dwReturnValue = wrapper_.hScwAuthenticateName(this.GetAccountName(application, true), byPasswordData, (byte)byPasswordData.Length);
                    if (Failed(dwReturnValue))
                    {
                        throw new SmartCardException("Error-SetupDataEX", null, (uint)dwReturnValue);
                    }
                }
                else
                {
                    throw new SecurityObjectException("Error-SetupDataEX", null, 30008u);
                }
                
                // Step 3) - create the ACL you'll need
                this.CreateAclFile(application);

                //Step 4) - create the directory and file, and set attributes
                //Authenticate as Admin and write empty data to file.
                dwReturnValue = wrapper_.hScwCreateDirectory(appPath, smartCardDir);
                if (Failed(dwReturnValue))
                {
                    throw new SmartCardException("Error-SetupDataEX", null, (uint)dwReturnValue);
                }

                dwReturnValue = wrapper_.hScwSetFileAttributes(appPath, PRIVONEX_DEFINED_ITEM);
                if (Failed(dwReturnValue))
                {
                    throw new SmartCardException("Error-SetupDataEX", null, (uint)dwReturnValue);
                }

                byte bySmartFileHandle = 0;
                dwReturnValue = wrapper_.hScwCreateFile(filePath, smartCardDir, ref bySmartFileHandle);
                if (Failed(dwReturnValue))
                {
                    throw new SmartCardException("Error-SetupDataEX", null, (uint)dwReturnValue);
                }
                wrapper_.hScwCloseFile(bySmartFileHandle);

                dwReturnValue = wrapper_.hScwSetFileAttributes(filePath, PRIVONEX_DEFINED_ITEM);
                if (Failed(dwReturnValue))
                {
                    throw new SmartCardException("Error-SetupDataCommon", null, (uint)dwReturnValue);
                }
            }
            catch (SecurityDeviceException)
            {
                this.EraseApplication(application);
                throw;
            }
        }

		///Changes the password for the current user or administrator 
		public void ChangePassword(string newPassword, string oldPassword, bool admin)
		{
			bool needReAuth = false;
			int strindex;
			string strtemp;
			bool bChgAdmin = false;
			bool bDataValid = false;	// for roll back
			byte[] byData = new byte[DATASIZE];
			int dataLength = 0;
		
			string hashNewPassword = GetPasswordString(newPassword);
			string hashOldPassword = GetPasswordString(oldPassword);
			try
			{
				if (this.AdminAuthenticated == false)
				{
					string passwordTemp;
					GetAdminName(this.strAppName, out passwordTemp);
					if (strAppName != null)
					{
						//Deauth the user -- we're doing admin stuff.
						wrapper_.hScwDeauthenticateName(GetAccountName(strAppName,false));
					}

					strindex = strFilePath.LastIndexOf('/');
					strtemp = strFilePath.Substring(strindex + 1, strFilePath.Length - strindex - 1);

					AuthenticateUser(strAppName, strtemp, passwordTemp, true);

					if(hashOldPassword == strUserPwd)
					{
						GetGeneralData(ref byData, ref dataLength);

						strUserPwd = hashNewPassword;
						bChgAdmin = true;

						if(dataLength>0)
							this.WriteGeneralData(byData, dataLength);
						bDataValid = true;
					}
					else 
						throw new SecurityObjectException("Error" , null, 30008u);
					
					if (strAppName != null)
					{
						//deauth the admin
						wrapper_.hScwDeauthenticateName(GetAccountName(strAppName,true));
					}
					
					needReAuth = true;
				}
				else
				{
					if (admin == true)
					{
						if(hashOldPassword == strAdminPwd)
						{
							strAdminPwd = hashNewPassword;
							bChgAdmin = true;
						}
						else
							throw new SecurityObjectException("Error" , null, 30008u);
					}
					else
					{
						if(hashOldPassword == strUserPwd)
						{
							GetGeneralData(ref byData, ref dataLength);

							strUserPwd = hashNewPassword;
							bChgAdmin = true;

							if(dataLength>0)
								this.WriteGeneralData(byData, dataLength);
							bDataValid = true;
						}
						else 
							throw new SecurityObjectException("Error" , null, 30008u);
					}
				}

				if(bChgAdmin == true)
				{
					string strAccountPath = "/s/k/";
					strAccountPath += this.GetAccountName(strAppName, admin);
					CreateKptFile(strAccountPath, admin?strAdminPwd:strUserPwd);
					
					if (needReAuth)
					{
						//auth the user back in
						strindex = strFilePath.LastIndexOf('/');
						strtemp = strFilePath.Substring(strindex + 1, strFilePath.Length - strindex - 1);
						AuthenticateUser ( strAppName, strtemp,strUserPwd, false);
					}
				}
			}
			catch(SecurityDeviceException)
			{
				//If the password was already changed, the old one was checked
				//as the correct one...put it back so the
				//device doesn't become useless.
				if (bChgAdmin == true)
				{
					if (admin == true)
						strAdminPwd = hashOldPassword;
					else
						strUserPwd = hashOldPassword;
				}
				
				if(bDataValid)
				{
					try{
						if(dataLength>0)
							WriteGeneralData(byData, dataLength);
					}
					catch (SecurityDeviceException)
					{		// set the error code to be sure
						throw new SecurityObjectException("Error" , null, 30014u);
					}
				}
				throw;
			}
		}

		public void ChangePasswordEX(string newPassword, string oldPassword, bool admin)
		{
			bool needReAuth = false;
			int strindex;
			string strtemp;
			bool bChgAdmin = false;
			bool bDataValid = false;	// for roll back
			byte[] byData = null;

			string hashNewPassword = GetPasswordString(newPassword);
			string hashOldPassword = GetPasswordString(oldPassword);
			try
			{
				if (this.AdminAuthenticated == false)
				{
					string passwordTemp;
					GetAdminName(this.strAppName, out passwordTemp);
					if (strAppName != null)
					{
						//Deauth the user -- we're doing admin stuff.
						wrapper_.hScwDeauthenticateName(GetAccountName(strAppName,false));
					}

					strindex = strFilePath.LastIndexOf('/');
					strtemp = strFilePath.Substring(strindex + 1, strFilePath.Length - strindex - 1);

					AuthenticateUserEX (strAppName, strtemp, passwordTemp, true);

					if(hashOldPassword == strUserPwd)
					{
						ReadBytes(out byData);
						strUserPwd = hashNewPassword;
						bChgAdmin = true;

						if(byData.Length>0)
							this.WriteBytes(byData);

						bDataValid = true;
					}
					else 
						throw new SecurityObjectException("Error" , null, 
							30008u);
					
					if (strAppName != null)
					{
						//deauth the admin
						wrapper_.hScwDeauthenticateName(GetAccountName(strAppName,true));
					}
					
					needReAuth = true;
				}
				else
				{
					if (admin == true)
					{
						if(hashOldPassword == strAdminPwd)
						{
							strAdminPwd = hashNewPassword;
							bChgAdmin = true;
						}
						else
							throw new SecurityObjectException("Error" , null, 
								30008u);
					}
					else
					{
						if(hashOldPassword == strUserPwd)
						{
							ReadBytes(out byData);
							strUserPwd = hashNewPassword;
							bChgAdmin = true;

							if(byData.Length>0)
								this.WriteBytes(byData);

							bDataValid = true;
						}
						else 
							throw new SecurityObjectException("Error" , null, 
								30008u);
					}
				}

				if(bChgAdmin == true)
				{
					string strAccountPath = "/s/k/";
					strAccountPath += this.GetAccountName(strAppName, admin);
					CreateKptFile(strAccountPath, admin?strAdminPwd:strUserPwd);
					
					if (needReAuth)
					{
						//auth the user back in
						strindex = strFilePath.LastIndexOf('/');
						strtemp = strFilePath.Substring(strindex + 1, strFilePath.Length - strindex - 1);
						AuthenticateUserEX ( strAppName, strtemp,strUserPwd, false);
					}
				}
			}
			catch(SecurityDeviceException)
			{
				//If the password was already changed, the old one was checked
				//as the correct one...put it back so the
				//device doesn't become useless.
				if (bChgAdmin == true)
				{
					if (admin == true)
						strAdminPwd = hashOldPassword;
					else
						strUserPwd = hashOldPassword;
				}
				
				if(bDataValid)
				{
					try{
						if(byData.Length>0)
							WriteBytes(byData);
					}
					catch (SecurityDeviceException)
					{		// set the error code to be sure
						throw new SecurityObjectException("Error" , null, 
							30014u);
					}
				}
				throw;
			}
		}

		/// This function clears all of the data out of the Smart Card (overwrites with 0's).
		/// The security key data is erased from memory if specified.
		public void EraseData(bool clearCache)
		{
			uint returnValue;
			uint dwReturnValue = 30030u;
			
			//Must be authenticated as administrator to erase data.
			if (AdminAuthenticated != true)
			{
				throw new SecurityObjectException("Error" , null, 30008u);
			}
			
			byte bySmartFileHandle = 0;

			string lpAccountName = null;
			returnValue = wrapper_.hScwCreateFile(this.strFilePath, lpAccountName, ref bySmartFileHandle);
			if (Failed(returnValue))
			{
				throw new SmartCardException("Error" , null, (uint)returnValue);
			}
			dwReturnValue = (uint)(wrapper_.hScwSetFileLength(bySmartFileHandle, 0));
			wrapper_.hScwCloseFile(bySmartFileHandle);
			if (Failed(dwReturnValue))
			{
				throw new SmartCardException("Error" , null, (uint)dwReturnValue);
			}
			if (clearCache == true)
			{
				eSecurityKeyItems.ClearAllSecKeys();
				Modified = false;
			}
			else
			{
				Modified = true;
			}
		}

		/// Erases application specific properties from the 
		/// Smart Card...leaves the encrypted "filename" area 
		/// unaffected.
		public void EraseDevice()
		{
			uint returnValue;
			string basePath = "/";
			ushort ctr = 0;
			StringBuilder buffer = new StringBuilder(SCPATHLENGTH);
			uint enumReturn;
			//Enumerate the root directory for resources.
			do
			{
				enumReturn = wrapper_.hScwEnumFile(basePath, 
					ref ctr, // get next ctr, starting ctr is 0
					buffer, //Folder/File on the SC
					(byte)buffer.Capacity);
				if (Succeeded(enumReturn))
				{
					string appPath = "/" + buffer;
					//Check to see if the resource we found is an application.
					ushort attributes = 0;
					returnValue = wrapper_.hScwGetFileAttributes(appPath, ref attributes);
					if (Failed(returnValue))
					{
						throw new SmartCardException("Error" , null, (uint)returnValue);
					}
					if ( ( (attributes & PRIVONEX_DEFINED_ITEM) == 1) && 
                        ((attributes & SCW_FILEATTR_DIRF) == SCW_FILEATTR_DIRF))
					{
						//Must be deleted with delete, not erase. It is an application.
						EraseApplication(buffer.ToString());
					}
				}
			}while (enumReturn == 0);
		}
	
		/// This function commits the SSK in memory to the Smart Card.
		public void CommitValuesToSD() 
		{
			
			byte[] byData = new byte[DATASIZE];
			int offSet = 0;
			
			int size = 0;
			int length = 0;

			// package is EMPTY - commit is not useful
			if( (size = byData[offSet++] = (Byte)eSecurityKeyItems.SecurityKeyCount) == 0 )
			{
				throw new SecurityObjectException("Error" , null, 30004u);
			}

			foreach(SecurityKeyItem item in eSecurityKeyItems)
			{
				length = item.Description.Length;
				byData[offSet++] = (byte)length;
				
				for (int descriptionLength = 0; descriptionLength < item.Description.Length; descriptionLength++)
				{
                    byData[offSet++] = Convert.ToByte(item.Description[descriptionLength], CultureInfo.InvariantCulture);
				}
				byData[offSet++] = (Byte)(item.SecurityValue);
				byData[offSet++] = (Byte)(item.SecurityValue >> 8 & 255);
			}

			this.WriteGeneralData(byData, offSet);
						
			Modified = false;

		}

		///This function reads the SSKs from the Smart Card and stores
		///it in memeory
		public void ReadValuesFromSD() 
		{
            byte[] byData = new byte[DATASIZE];
			int dataLength = 0;
            this.GetGeneralData(ref byData, ref dataLength);
	
			eSecurityKeyItems.ClearAllSecKeys();
			if (dataLength > 0)
			{
				int offSet = 0;
				int size = 0;
				int length = 0;
				SecurityKeyItem secKeyItem = new SecurityKeyItem();
				byte[] sByteValue = new byte[2];
				size	= byData[offSet++];
			
				for (int keyIndex = 0; (keyIndex < size); keyIndex++)
				{
					String tempString = String.Empty;
					length = byData[offSet++];
					for (int cnt = offSet; cnt < (length + offSet); cnt ++)
					{
                        tempString += Convert.ToChar(byData[cnt], CultureInfo.InvariantCulture);
					}
					tempString.PadRight(length,'\0');
					secKeyItem.Description = tempString;
					offSet += length;
					sByteValue[0] = byData[offSet++];
					sByteValue[1] = byData[offSet++];
					secKeyItem.SecurityValue = (ushort)(sByteValue[0] | (sByteValue[1]<< 8));
					eSecurityKeyItems.AddSecKey(secKeyItem);
					if (offSet > dataLength)
					{
						throw new SecurityObjectException("Error" , null, 30011u);
					}
				}
			}
			Modified = false;
		}
		
		/// ----------------------------------------------------------------
		/// =================
		/// | Get ; Put   |
		/// =================
		/// ----------------------------------------------------------------

		///Turns encryption of data written to the smart card on or off.
		public void put_EncryptEnable(bool enable)
		{
			{ 
				this.EncryptEnabled = enable;		
 			}
		}

		/// We need to support this for changing over from the old encrypt enable.
		public void get_EncryptEnable(out bool encrypt)
		{
			encrypt = this.EncryptEnabled;
		}

		/// This gets data from the smart card
		public void get_GeneralData(out string generalData)
		{
			int dataSize = 0;
			generalData = String.Empty;
			byte[] value = new byte[DATASIZE];

			GetGeneralData(ref value , ref dataSize);
			for (int j = 0; j < value.Length; j++)
			{
                generalData += Convert.ToChar(value[j], CultureInfo.InvariantCulture);
			}
		}

        /// <summary>
        /// This function gets general data from the smart card.
        /// Use when data size is known
        /// </summary>
        /// <param name="byData"></param>
        /// <param name="size"></param>
        private void GetGeneralData(ref byte[] byData, ref int size)
        {
            uint retVal;
            bool loop = false;
            int offSet = 0;
            ArrayList returnArray = new ArrayList();
            //make sure we have set the file.
            if (strFilePath.Length <= 0)
            {
                throw new SecurityObjectException("Error", null, 30004u);
            }
            //if strPassWord doesn't have anything in it, we haven't been
            //authenticated at all.
            if (strUserPwd.Length <= 0)
            {
                throw new SecurityObjectException("Error", null, 30008u);
            }
            //Need this
            ArrayList tempArray = new ArrayList();
            byte[] byDummy = new byte[DATASIZE];
            byte DATASIZEbyte = (byte)DATASIZE;
            byte smartFilehandle = 0;

            retVal = wrapper_.hScwReadFileByName(strFilePath, ref byDummy, 0, DATASIZEbyte, ref smartFilehandle);
            if (Failed(retVal))
            {
                throw new SmartCardException("Error", null, (uint)retVal);
            }

            //returnValue contains the size of the file...offset == 1 accounts for the encrypted byte
            if (smartFilehandle > 0)
            {
                bool encryptDataBool = false;

                //check whether encrypted or not.
                if (byDummy[0] == 1)
                {
                    encryptDataBool = true;
                }

                int castReturnValue = smartFilehandle - 1;
                byte[] tempByDummy = new byte[castReturnValue];

                // copy our chars over to an array ignoring the first byte
                for (int j = 0; j < castReturnValue; j++)
                {
                    tempByDummy[j] = byDummy[j + 1];
                }

                // add all values to ArrayList
                tempArray.AddRange(tempByDummy);
                // assign size to return value
                size = castReturnValue;

                if (encryptDataBool == true)
                {
                    byte[] byKeyMaterial = null;
                    byte dataSize1 = 0;
                    byte[] byPasswordData = new Byte[PWDINPUTLENGTH];
                    if (!GetPasswordBytes(strUserPwd, ref byPasswordData))
                    {
                        throw new SecurityObjectException("Error", null, 30008u);
                    }

                    byte[] byDataToEncrypt = new byte[KEYMATERIALSIZE];
                    byDataToEncrypt[0] = 0;
                    //1 accounts for the first byte in the badge, which contains
                    //the "encryption on" bool.
                    byDataToEncrypt[1] = (byte)(1 + PWDINPUTLENGTH);
                    byDataToEncrypt[2] = (byte)(MODE_DES_ECB | MODE_DES_DECRYPT);
                    byPasswordData.CopyTo(byDataToEncrypt, 3);

                    if (tempArray.Count > ENCRYPTSIZE)
                    {
                        byte[] byDataToEncryptTemp = new byte[ENCRYPTSIZE];
                        loop = false;
                        offSet = 0;
                        int counter = 0;
                        //Read the number of bytes actually returned.
                        dataSize1 = (byte)ENCRYPTSIZE;
                        byKeyMaterial = new byte[ENCRYPTSIZE];
                        bool cont = false;
                        while (loop == false)
                        {
                            retVal = (uint)wrapper_.hScwCryptoInitialize((byte)CM_DES, byDataToEncrypt);

                            tempArray.CopyTo(offSet, byDataToEncryptTemp, 0, ENCRYPTSIZE);
                            retVal = wrapper_.hScwCryptoAction(byDataToEncryptTemp,
                                                (byte)byDataToEncryptTemp.Length,
                                                ref byKeyMaterial,
                                                ref dataSize1);

                            for (int i = 0; i < dataSize1; i++)
                            {
                                returnArray.Add(byKeyMaterial[i]);
                            }

                            counter += dataSize1;
                            offSet += ENCRYPTSIZE;
                            cont = (tempArray.Count - offSet) > ENCRYPTSIZE;
                            if ((offSet > tempArray.Count) || (!cont))
                                loop = true;
                        }
                        //need to encrypt last bit.
                        int diffData = tempArray.Count - offSet;
                        byte[] diffDataArr = null;
                        byte[] diffByKeyMaterial = null;
                        if (diffData > 0)
                        {
                            diffDataArr = new byte[diffData];
                            diffByKeyMaterial = new byte[diffData];
                            retVal = wrapper_.hScwCryptoInitialize((byte)CM_DES, byDataToEncrypt);
                            dataSize1 = (byte)diffData;
                            tempArray.CopyTo(offSet, diffDataArr, 0, diffData);
                            retVal = wrapper_.hScwCryptoAction(diffDataArr, (byte)diffDataArr.Length, ref diffByKeyMaterial, ref dataSize1);
                            if (Failed(retVal))
                            {
                                throw new SmartCardException("Error", null, (uint)retVal);
                            }
                        }
                        counter += dataSize1;

                        for (int i = 0; i < dataSize1; i++)
                        {
                            returnArray.Add(diffByKeyMaterial[i]);
                        }

                        //find padded characters at end of string and remove them
                        byte[] buffer = new byte[returnArray.Count];
                        returnArray.CopyTo(buffer, 0);
                        int len = 0;
                        int ctr = 0;
                        bool check = false;
                        if (buffer[buffer.Length - 1] == 32)
                        {
                            for (int i = buffer.Length - 1; (i >= 0) && (check == false); --i)
                            {
                                if (buffer[i] == 32)
                                {
                                    len = i;
                                    ctr++;
                                }
                                else
                                {
                                    check = true;
                                }
                            }
                        }
                        returnArray.RemoveRange(len, ctr);
                        byData = new byte[returnArray.Count];
                        returnArray.CopyTo(byData);
                        size = byData.Length;
                    }
                    else
                    {
                        retVal = wrapper_.hScwCryptoInitialize((byte)CM_DES, byDataToEncrypt);

                        byKeyMaterial = new byte[tempArray.Count];
                        dataSize1 = (byte)tempArray.Count;
                        byte[] tempBuffer = new byte[tempArray.Count];
                        tempArray.CopyTo(tempBuffer);
                        retVal = wrapper_.hScwCryptoAction(tempBuffer, (byte)tempBuffer.Length, ref byKeyMaterial, ref dataSize1);

                        if (Failed(retVal))
                        {
                            throw new SmartCardException("Error", null, (uint)retVal);
                        }

                        for (int i = 0; i < dataSize1; i++)
                        {
                            returnArray.Add(byKeyMaterial[i]);
                        }

                        //find padded characters at end of string and remove them
                        byte[] buffer = new byte[returnArray.Count];
                        returnArray.CopyTo(buffer, 0);
                        int len = 0;
                        int ctr = 0;
                        bool check = false;
                        if (buffer[buffer.Length - 1] == 32)
                        {
                            for (int i = buffer.Length - 1; (i >= 0) && (check == false); --i)
                            {
                                if (buffer[i] == 32)
                                {
                                    len = i;
                                    ctr++;
                                }
                                else
                                {
                                    check = true;
                                }
                            }
                        }
                        returnArray.RemoveRange(len, ctr);
                        byData = new byte[returnArray.Count];
                        returnArray.CopyTo(byData);
                        size = byData.Length;
                    }
                }
                else
                {
                    byData = new byte[tempArray.Count];
                    tempArray.CopyTo(byData);
                    size = byData.Length;
                }
            }
            else
            {
                size = 0;
            }
        }

        /// This puts data to the smart card
        public void put_GeneralData(string generalData)
        {
            if (generalData.Length > DATASIZE)
            {
                throw new SecurityObjectException("Error-put_GeneralData", null, 30010u);
            }
            byte[] byDataToWrite = new byte[DATASIZE];		
            for (int j = 0; j < generalData.Length; j++)
            {
                byDataToWrite[j] = Convert.ToByte(generalData[j], CultureInfo.InvariantCulture);
            }
            byDataToWrite[generalData.Length] = 0;
			
            this.WriteGeneralData(byDataToWrite, generalData.Length);
        }

        /// <summary>
        /// This function writes data to the smart card for usable data whose size is known
        /// </summary>
        /// <param name="byData"></param>
        /// <param name="size"></param>
        public void WriteGeneralData(byte[] byData, int size)
        {
            int counter = 0;
            uint retVal = (uint)0;

            try
            {
                if (size <= 0 || size > (DATASIZE - 1))
                        throw new SecurityObjectException("Error", null, 30009u);
            
                byte[] tempByData = null;
                int byDataLength = 0;
            
                ArrayList tempArray = new ArrayList();
                ArrayList returnArray = new ArrayList();

                //if encryption is specified
                if (EncryptEnabled)
                {
                    int paddedData = 0;
                    //Padding makes the length a multiple of 8.
                    if( size % 8 > 0 )
                    {
                        paddedData = 8 - (size % 8);
                    }

                    //copy data into a temp structure.
                    byte[] preEncryptByData = new byte[DATASIZE];         
                    byData.CopyTo(preEncryptByData,0);

                    if (size + paddedData <= DATASIZE)
                    {
                        //pad the data to allow encryption
                        for (int i = 0; i < paddedData; i++) 
                        {
                            preEncryptByData[size + i] = 32;
                        }

                        paddedData = size + paddedData;
                    }
                    else
                    {
                        throw new SecurityObjectException("Error", null, 30010u);
                    }

                    byte[] dataToEncrypt = new byte[paddedData];
                    //copy into data efficiently -- offset 0
                    counter = 0;
                    for (; counter < paddedData; ++counter)
                    {
                        dataToEncrypt[counter] = preEncryptByData[counter];
                    }
									
                    //See if we have a valid password
                    byte[] byPasswordData = new Byte[PWDINPUTLENGTH];
                    if (strUserPwd.Length == 0 || !GetPasswordBytes(strUserPwd, ref byPasswordData))
                    {
                        throw new SecurityObjectException("Error", null, 30008u);
                    }

                    byte[] byKeyMaterial = new Byte[KEYMATERIALSIZE];
                    byKeyMaterial[0] = 0;
                    byKeyMaterial[1] = (byte)(1 + PWDINPUTLENGTH);
                    byKeyMaterial[2] = (byte)MODE_DES_ECB;
                    byPasswordData.CopyTo(byKeyMaterial, 3);

                    byte[] keyMaterial = null;
                    byte dataSize = 0;
                    if (dataToEncrypt.Length > ENCRYPTSIZE)
                    {
                        byte[] dataToEncryptTemp = new byte[ENCRYPTSIZE];
                        keyMaterial = new byte[ENCRYPTSIZE];
                        tempArray.AddRange(dataToEncrypt);
                        bool loop = false;
                        int offSet = 0;
                        int cntr = 0;
                        dataSize = (byte)ENCRYPTSIZE;
                        bool cont = false;
                        while (loop == false)
                        {
                            retVal = (uint)wrapper_.hScwCryptoInitialize((byte)CM_DES, byKeyMaterial);
                            tempArray.CopyTo(offSet, dataToEncryptTemp, 0, ENCRYPTSIZE);
                            retVal = wrapper_.hScwCryptoAction(dataToEncryptTemp, (byte)dataToEncryptTemp.Length, ref keyMaterial, ref dataSize);
                            for (counter = 0; counter < dataSize; counter++)
                            {
                                returnArray.Add(keyMaterial[counter]);
                            }
                            cntr += dataSize;
                            offSet += ENCRYPTSIZE;
                            cont = (dataToEncrypt.Length - offSet) > ENCRYPTSIZE;
                            if ((offSet > preEncryptByData.Length) || (!cont))
                                loop = true;
                        }
                        //need to encrypt last bit.
                        int diffData = dataToEncrypt.Length - offSet;
                        byte[] diffDataArr = null;
                        byte[] diffByKeyMaterial = null;
                        if (diffData > 0)
                        {
                            retVal = (uint)wrapper_.hScwCryptoInitialize((byte)CM_DES, byKeyMaterial);
                            diffDataArr = new byte[diffData];
                            diffByKeyMaterial = new byte[diffData];
                            dataSize = (byte)diffData;
                            tempArray.CopyTo(offSet, diffDataArr, 0, diffData);
                            retVal = wrapper_.hScwCryptoAction(diffDataArr, (byte)diffDataArr.Length, ref diffByKeyMaterial, ref dataSize);
                        }
                        cntr += dataSize;
                        for (counter = 0; counter < dataSize; counter++)
                        {
                            returnArray.Add(diffByKeyMaterial[counter]);
                        }
                    }
                    else
                    {
                        retVal = (uint)wrapper_.hScwCryptoInitialize((byte)CM_DES, byKeyMaterial);
                        dataSize = (byte)dataToEncrypt.Length;
                        keyMaterial = new byte[dataSize];
                        retVal = wrapper_.hScwCryptoAction(dataToEncrypt, (byte)dataToEncrypt.Length, ref keyMaterial, ref dataSize);
                        for (counter = 0; counter < dataSize; counter++)
                        {
                            returnArray.Add(keyMaterial[counter]);
                        }
                    }
                    tempByData = new byte[returnArray.Count + 1];
                    if (EncryptEnabled == true)
                    {
                        tempByData[0] = Convert.ToByte(1);
                    }
                    else
                    {
                        tempByData[0] = Convert.ToByte(0);
                    }
                    returnArray.CopyTo(tempByData, 1);
                    byDataLength = tempByData.Length;
                }
                else
                {		//else if encryption is not enabled
                    tempByData = new byte[size + 1];
                    if (EncryptEnabled == true)
                    {
                        tempByData[0] = Convert.ToByte(1);
                    }
                    else
                    {
                        tempByData[0] = Convert.ToByte(0);
                    }
                    counter = 0;
                    for (; counter < size; ++counter)
                    {
                        tempByData[counter + 1] = byData[counter];
                    }
                    byDataLength = 1 + size;
                }

                //erase the data so you can write clean data to it.
                try
                {
                    EraseData(false);
                }
                catch (SecurityDeviceException)
                {
                    // Dont quit just because you can't erase junk.
                }
                byte smartFilehandle = 0;

                retVal = wrapper_.hScwWriteFileByName(strFilePath, tempByData, 0, (byte)byDataLength, ref smartFilehandle);
                if (Failed(retVal))
                {
                    throw new SmartCardException("Error", null, (uint)retVal);
                }
            }
            catch (SecurityDeviceException)
            {	//pass this on to the presentation layer
                throw;
            }
        }

		/// <summary>
		/// This function gets general data from the smart card for binary data whose size is not known
		/// </summary>
		/// <param name="byData"></param>
		public void ReadBytes(out byte[] byData)
		{
			//You need to be authenticated to read any data
			uint returnValue;
			int offSet = 0;
			ushort offSet2 = 0; // for reads.
			bool startbool = false;
			bool encryptDataBool = false;
			bool gotData = false;
			ArrayList returnArray = new ArrayList();

			//Do some check to see if all is well yet.
			//make sure we have set the file.
			if (strFilePath.Length <= 0)
			{
				throw new SecurityObjectException("Error" , null, 30004u);
			}
			//if strPassWord doesn't have anything in it, we haven't been
			//authenticated at all.
			if (strUserPwd.Length <= 0)
			{
				throw new SecurityObjectException("Error" , null, 30008u);
			}

			ArrayList tempArray = new ArrayList();
			byte[] byDummy = new byte[DATASIZE];
			byte DATASIZEbyte = (byte)DATASIZE;
			byte smartFilehandle = 0;

			while (!startbool)
			{
				returnValue = wrapper_.hScwReadFileByName(strFilePath, ref byDummy, offSet2, DATASIZEbyte, ref smartFilehandle);
				if (Failed(returnValue))
				{
					throw new SmartCardException("Error" , null, (uint)returnValue);
				}
			
				//returnValue contains the size of the file...offset == 1 accounts for the encrypted byte
				if (smartFilehandle > 0)
				{
					if (!gotData)
					{
						//check whether encrypted or not.
						if (byDummy[0] == 1)
						{
							encryptDataBool = true;
						}
						for(int j = 0; j < smartFilehandle - 1; j++)
						{
							// copy our chars over
							tempArray.Add(byDummy[j + 1]);
						}
						gotData = true;
					}					
					else if(smartFilehandle != DATASIZEbyte)
					{
						for(int j = 0; j < smartFilehandle; j++)
						{
							// copy our chars over
							tempArray.Add(byDummy[j]);
						}
					}				
					else	//offset == DATASIZE
					{
						tempArray.AddRange(byDummy);
					}				
					offSet2 += smartFilehandle;	// read this amount next time
					//Done reading...we have read the entire file.
					if (smartFilehandle < DATASIZEbyte)
					{
						startbool = true;
					}
				}
				else
				{
					startbool = true;
				}	  		
			}
			offSet = offSet2;
			if (offSet > 0)
			{
				if (encryptDataBool)
				{
					byte[] byKeyMaterial = null;
					byte dataSize = (byte)0;

					byte[] byPasswordData = new Byte[PWDINPUTLENGTH];

					if (!GetPasswordBytes(strUserPwd, ref byPasswordData))
					{
						throw new SecurityObjectException("Error" , null, 30008u);
					}
                
					byte[] byDataToEncrypt = new byte[KEYMATERIALSIZE];
					byDataToEncrypt[0] = 0;
					//1 accounts for the first byte in the badge, which contains
					//the "encryption on" bool.
					byDataToEncrypt[1] = (byte)(1 + PWDINPUTLENGTH);
					byDataToEncrypt[2] = (byte)(MODE_DES_ECB | MODE_DES_DECRYPT);
					byPasswordData.CopyTo(byDataToEncrypt, 3);
			
					if (tempArray.Count > ENCRYPTSIZE)
					{
						byte[] byDataToEncryptTemp = new byte[ENCRYPTSIZE];
						startbool = false;
						offSet2 = 0;
						int counter = 0;
						//Read the number of bytes actually returned.
						dataSize = (byte)ENCRYPTSIZE;
						byKeyMaterial = new byte[ENCRYPTSIZE]; 
						bool cont = false;
						while (startbool == false)
						{
							returnValue = (uint)wrapper_.hScwCryptoInitialize((byte)CM_DES, byDataToEncrypt);
							
							tempArray.CopyTo(offSet2, byDataToEncryptTemp,0,ENCRYPTSIZE);
							returnValue = wrapper_.hScwCryptoAction(byDataToEncryptTemp, 
								(byte)byDataToEncryptTemp.Length, 
								ref byKeyMaterial,
								ref dataSize);

							for (int i = 0; i < dataSize; i++) 
							{
								returnArray.Add(byKeyMaterial[i]);
							}

							counter += dataSize;
							offSet2 += ENCRYPTSIZE;
							cont = (tempArray.Count - offSet2) > ENCRYPTSIZE;
							if ((offSet2 > tempArray.Count)||(!cont))
								startbool = true;
						}
						//need to encrypt last bit.
						int diffData = tempArray.Count - offSet2;
						byte[] diffDataArr = null;
						byte[] diffByKeyMaterial = null;
						if (diffData > 0)
						{
							diffDataArr = new byte[diffData];
							diffByKeyMaterial = new byte[diffData];
							returnValue = (uint)wrapper_.hScwCryptoInitialize((byte)CM_DES, byDataToEncrypt);
							dataSize = (byte)diffData;
							tempArray.CopyTo(offSet2, diffDataArr,0,diffData);
							returnValue	= wrapper_.hScwCryptoAction(diffDataArr, 
								(byte)diffDataArr.Length, 
								ref diffByKeyMaterial,
								ref dataSize);
							if (Failed(returnValue))
							{
								throw new SmartCardException("Error" , null, (uint)returnValue);
							}
						}
						counter += dataSize;
				
						for (int i = 0; i < dataSize; i++) 
						{
							returnArray.Add(diffByKeyMaterial[i]);
						}
                
						//find padded characters at end of string and remove them
						byte[] buffer = new byte[returnArray.Count];
						returnArray.CopyTo(buffer, 0);
						int len = 0;
						int ctr = 0;
						bool check = false;
						if (buffer[buffer.Length - 1] == 32)
						{
							for (int i = buffer.Length - 1; (i >= 0) && (check == false); --i)
							{
								if (buffer[i] == 32)
								{
									len = i;
									ctr++;
								}
								else
								{
									check = true;
								}
							}
						}
						returnArray.RemoveRange(len, ctr);
						byData = new byte[returnArray.Count];
						returnArray.CopyTo(byData);
						offSet = byData.Length;										
					}
					else
					{	
						returnValue = (uint)wrapper_.hScwCryptoInitialize((byte)CM_DES, byDataToEncrypt);
						
						byKeyMaterial = new byte[tempArray.Count]; 
						dataSize = (byte)tempArray.Count;
						byte[] tempBuffer = new byte[tempArray.Count];
						tempArray.CopyTo(tempBuffer);
						returnValue = wrapper_.hScwCryptoAction(tempBuffer, (byte)tempBuffer.Length, ref byKeyMaterial, ref dataSize);
						
						if (Failed(returnValue))
						{
							throw new SmartCardException("Error" , null, (uint)returnValue);
						}

						for (int i = 0; i < dataSize; i++) 
						{
							returnArray.Add(byKeyMaterial[i]);
						}
                
                
						//find padded characters at end of string and remove them
						byte[] buffer = new byte[returnArray.Count];
						returnArray.CopyTo(buffer, 0);
						int len = 0;
						int ctr = 0;
						bool check = false;
						if (buffer[buffer.Length - 1] == 32)
						{
							for (int i = buffer.Length - 1; (i >= 0) && (check == false); --i)
							{
								if (buffer[i] == 32)
								{
									len = i;
									ctr++;
								}
								else
								{
									check = true;
								}
							}
						}
						returnArray.RemoveRange(len, ctr);
						byData = new byte[returnArray.Count];
						returnArray.CopyTo(byData);
						offSet = byData.Length;
					}
				}
				else
				{
					byData = new byte[tempArray.Count];
					tempArray.CopyTo(byData);
					offSet = byData.Length;	
				}
			}
			else
			{
				offSet = 0;
				byData = new byte[offSet];	
			}
		}

		/// This function writes binary data to the smart card for usable data whose size is not known
		public void WriteBytes(byte[] byData)
		{
			uint returnValue = (UInt32)0;
			int counter = 0;

			ArrayList tempArray = new ArrayList();

			if (byData.Length <= 0)
			{
				throw new SecurityObjectException("Error" , null, 30009u);
			}
            
			ArrayList returnArray = new ArrayList();

			//if encryption is specified
			if (EncryptEnabled)
			{
				int paddedData = 0;
				//Padding makes the length a multiple of 8.
				if(( byData.Length % 8 ) > 0)
				{
					paddedData = 8 - (byData.Length % 8);
				}

				//copy data into a temp structure.
				byte[] byEncryptByData = new byte[byData.Length + paddedData];
				byData.CopyTo(byEncryptByData,0);

				//pad the data to allow encryption
				for (int i = 0; i < paddedData; i++) 
				{
					byEncryptByData[byData.Length + i] = 32;
				}
			
				//See if we have a valid password
				byte[] byPasswordData = new Byte[PWDINPUTLENGTH];
				if (strUserPwd.Length == 0 || !GetPasswordBytes(strUserPwd, ref byPasswordData))
				{
					throw new SecurityObjectException("Error" , null, 30008u);
				}

				byte[] byKeyMaterial = new Byte[KEYMATERIALSIZE];
				byKeyMaterial[0] = 0;
				byKeyMaterial[1] = (byte)(1 + PWDINPUTLENGTH);
				byKeyMaterial[2] = (byte)MODE_DES_ECB;
				byPasswordData.CopyTo(byKeyMaterial, 3);

				byte[] keyMaterial = null;
				byte dataSize = 0;
				if (byEncryptByData.Length > ENCRYPTSIZE)
				{
					byte[] byEncryptByDataTemp = new byte[ENCRYPTSIZE];
					keyMaterial = new byte[ENCRYPTSIZE];
					tempArray.AddRange(byEncryptByData);
					bool loop = false;
					int offSet = 0;
					int cntr = 0;
					dataSize = (byte)ENCRYPTSIZE;
					bool cont = false;
					while (loop == false)
					{
						returnValue = (uint)wrapper_.hScwCryptoInitialize((byte)CM_DES, byKeyMaterial);
					
						tempArray.CopyTo(offSet, byEncryptByDataTemp,0,ENCRYPTSIZE);
						returnValue = wrapper_.hScwCryptoAction(byEncryptByDataTemp, 
							(byte)byEncryptByDataTemp.Length, 
							ref keyMaterial,
							ref dataSize);
					
						for (counter = 0; counter < dataSize; counter++) 
						{
							returnArray.Add(keyMaterial[counter]);
						}
						cntr += dataSize;
						offSet += ENCRYPTSIZE;
					
						cont = (byEncryptByData.Length - offSet)>ENCRYPTSIZE;
						if ((offSet > byEncryptByData.Length)||(!cont))
							loop = true;
					}
				
					//need to encrypt last bit.
					int diffData = byEncryptByData.Length - offSet;
					byte[] diffDataArr = null;
					byte[] diffByKeyMaterial = null;
					if (diffData > 0)
					{
						returnValue = (uint)wrapper_.hScwCryptoInitialize((byte)CM_DES, byKeyMaterial);
						diffDataArr = new byte[diffData];
						diffByKeyMaterial = new byte[diffData];
						dataSize = (byte)diffData;
						tempArray.CopyTo(offSet, diffDataArr,0,diffData);
						returnValue = wrapper_.hScwCryptoAction(diffDataArr, 
							(byte)diffDataArr.Length, 
							ref diffByKeyMaterial,
							ref dataSize);
					}

					cntr += dataSize;
					for (counter = 0; counter < dataSize; counter++) 
					{
						returnArray.Add(diffByKeyMaterial[counter]);
					}
				} 
				else 
				{
					returnValue = (uint)wrapper_.hScwCryptoInitialize((byte)CM_DES, byKeyMaterial);
				
					dataSize = (byte)(byData.Length + paddedData);
					keyMaterial = new byte[dataSize]; 
					returnValue = wrapper_.hScwCryptoAction(byEncryptByData, 
						(byte)byEncryptByData.Length, 
						ref keyMaterial,
						ref dataSize);
					
					for (counter = 0; counter < dataSize; counter++) 
					{
						returnArray.Add(keyMaterial[counter]);
					}
				}
			}
			else
			{		//else if encryption is not enabled
				returnArray.AddRange(byData);
			}

			//Add some characters on the front, indicating
			//encryption or not.
			byte[] byData2 = new byte[returnArray.Count + 1];
			if (EncryptEnabled 
				== true)
			{
				byData2[0] = 1;
			}
			else
			{
				byData2[0] = 0;
			}
			returnArray.CopyTo(byData2, 1);
			
			returnValue = 0;
			
			int sizeInt = byData2.Length;
			//erase the data so you can write clean data to it.
			EraseData(false);

			byte[] tempByData = new byte[DATASIZE];
			byte smartFilehandle = 0;
			if (sizeInt > DATASIZE)
			{
				ushort offsetArray = 0;
				bool cont = false;
				ArrayList tempArray2 = new ArrayList();
				tempArray2.AddRange(byData2);
				while (cont == false)
				{
					tempArray2.CopyTo(offsetArray,tempByData,0,DATASIZE);
					returnValue = wrapper_.hScwWriteFileByName(strFilePath, tempByData, offsetArray, (byte)DATASIZE, ref smartFilehandle);
					if (Failed(returnValue))
					{
						throw new SmartCardException("Error" , null, (uint)returnValue);
					}
					offsetArray += smartFilehandle;
					if ((offsetArray + DATASIZE) > sizeInt)
						cont = true;
				}
				if (offsetArray < sizeInt)
				{
					byte[] tempByData2 = new byte[sizeInt - offsetArray];
					tempArray2.CopyTo(offsetArray,tempByData2,0,sizeInt - offsetArray);
					returnValue = wrapper_.hScwWriteFileByName(strFilePath, tempByData2, offsetArray, (byte)(sizeInt - offsetArray), ref smartFilehandle);
					if (Failed(returnValue))
					{
						throw new SmartCardException("Error" , null, (uint)returnValue);
					}
				}
			}
			else
			{
				returnValue = wrapper_.hScwWriteFileByName(strFilePath, byData2, 0, (byte)sizeInt, ref smartFilehandle);
				if (Failed(returnValue))
				{
					throw new SmartCardException("Error" , null, (uint)returnValue);
				}
			}
		}			
			
		///Get the current value of the SSK (Security Key) values	
		public void get_ValueCount(out short count)
		{
			count = (short)eSecurityKeyItems.SecurityKeyCount;
		}

		///Gets the API value
		public void get_SSKDescription(short index, out string description)
		{
			if (index < 0 || index >= eSecurityKeyItems.SecurityKeyCount)
			{
				throw new SecurityObjectException("Error" , null, 30004u);
			}
			description = eSecurityKeyItems[index].Description;
		}

		///Sets the API value given the index and new value
		public void put_SSKDescription(short index, string newValue)
		{
			if (index < 0 || index > eSecurityKeyItems.SecurityKeyCount || index >= MAXSSKCOUNT)
			{
				throw new SecurityObjectException("Error" , null, 30012u);
			}
			if (newValue.Length > MAXDESCRLENGTH )
			{
				throw new SecurityObjectException("Error" , null, 30013u);
			}
			short count;
			this.get_ValueCount(out count);
			if (index == count)
			{
				// If the user is adding a new API value fill the the value field with "Unknown"
				// and set the security value to UNDEFINEDSSKVALUE
				SecurityKeyItem item = new SecurityKeyItem();
				item.SecurityValue = (ushort) UNDEFINEDSSKVALUE;
				item.Description = newValue;
				eSecurityKeyItems.AddSecKey(item);

			}
			else
			{
				ushort tempValue = eSecurityKeyItems[index].SecurityValue;
				SecurityKeyItem tempItem = new SecurityKeyItem(newValue, tempValue);
				eSecurityKeyItems[index] = tempItem;
			}
			Modified = true;
		}

		///Gets the API value
		public void get_SSKValue(short index, out long eskValue)
		{
			if (index < 0 || index >= eSecurityKeyItems.SecurityKeyCount)
			{
				throw new SecurityObjectException("Error" , null, 30004u);
			}
			eskValue = eSecurityKeyItems[index].SecurityValue;
		}

		///Set the API value to the given value
		public void put_SSKValue(short index, long setValue)
		{
			if (setValue < MIN_SSKVALUE || setValue > MAX_SSKVALUE)
			{
				throw new SecurityObjectException("Error" , null, 30013u);
			}
			if (index < 0 || index > eSecurityKeyItems.SecurityKeyCount || index >= MAXSSKCOUNT)
			{
				throw new SecurityObjectException("Error" , null, 30012u);
			}
			short count;
			this.get_ValueCount(out count);
			if (index == count)
			{
				// If the user is adding a new XSSKvalue fill the the value field with "Unknown"
				string tempDescription = UNDEFINEDSSKDESCR;
				SecurityKeyItem tempItem = new SecurityKeyItem(tempDescription, (ushort)setValue);
				eSecurityKeyItems.AddSecKey(tempItem);
								
			}
			else
			{
				if (index >= 0 && index < eSecurityKeyItems.SecurityKeyCount)
				{
					string tempDescr = eSecurityKeyItems[index].Description;
					SecurityKeyItem tempItem = new SecurityKeyItem(tempDescr, (ushort)setValue);
					eSecurityKeyItems[index] = tempItem;
					
				}
			}
			Modified = true;
		}

		///Sets the return argument true if the value (SSK valueue) is found in the list, false otherwise.
		public void get_SSKMatch(long keyValue, out bool match)
		{
			match = false;
			try
			{
				foreach(SecurityKeyItem item in eSecurityKeyItems)
				{
					if (item.SecurityValue == (ushort) keyValue ) 
					{
						match = true;
						break;
					}
				}
			}
			catch (SecurityDeviceException)
			{
				throw new SecurityObjectException("Error" , null, 30030u);
			}
		}

		///Returns the account name (user or admin suffix)
		protected internal string GetAccountName(string application, bool admin)
		{
			if(application == null)
			{
				throw new System.ArgumentNullException("application has null value.");
			}
			return application + 
				( admin == true ?
				IDS_ADMINSUFFIX.ToString(CultureInfo.InvariantCulture) : 
				IDS_USERSUFFIX.ToString(CultureInfo.InvariantCulture) );
		}

		///Takes a user's password and stuffs it into the char array, unicode conversion is taken care of
		///by the smart card class (char array <-> string).  This function translates that array into one suitable for us
		///to pass to the smart card.
		protected internal bool GetPasswordBytes(string passWord, ref byte[] byData)
		{
			if(passWord == null)
				throw new System.ArgumentNullException ("Null passWord passed in.");
			//assume the password is NOT valid
			bool fValidPassword = false;
			//check to see if the supplied password is valid (less than 8 characters, and greater than 0)
			if(passWord.Length >= 0 && passWord.Length <= PWDINPUTLENGTH)
			{	//The password is valid, but let's assume the password was passwd==""
				//and pad accordingly
				fValidPassword = true;
				for (int j = 0; j < PWDINPUTLENGTH; j++)
				{
					byData[j] = 32;
				}
				//copy the password into the byte array to be returned to the caller.
                for (int i = 0; i < passWord.Length; i++)
                {
                    byData[i] = Convert.ToByte(passWord[i], CultureInfo.InvariantCulture);
                }
			}
			return fValidPassword;
		}

		///This function returns the SCW readable string that is formed from the 
		///user's password at the interface level.
		protected internal string GetPasswordString(string password)
		{
			if (password == null)
			   throw new System.ArgumentNullException ("Null password passed in.");
             
            string passwordStr = string.Copy(password);

            if (password.Length > 0)
            {
                passwordStr = passwordStr.PadRight((int)PWDINPUTLENGTH, ' ');
            }
			return passwordStr;
		}

		/// Creates an ACL file which defines access rights to
		/// resources under control of the SCW's security manager
		protected internal void CreateAclFile(string application)
		{
			uint returnValue, returnValue2, returnValue3;
			byte byAclHandle = 0;

			try
			{
				//Note that the filename, account, and application are
				//really the same for the ACL file
				string strFilePath = "/s/a/" + application; //Where we want to put the file.
			
				string nullString = "/s/a/root";
				returnValue = wrapper_.hScwCreateFile(strFilePath, nullString, ref byAclHandle);
				if (Failed(returnValue))
				{
					throw new SmartCardException("Error" , null, (uint)returnValue);
				}
				byte appPrincipalID = 0;
				byte adminPrincipalID = 0;
				byte userPrincipalID = 0;

				// get principal ID for application writer account
				returnValue = wrapper_.hScwGetPrincipalUID(GetAccountName(application, true), ref appPrincipalID);

				// get principal ID for application user account
				returnValue2 = wrapper_.hScwGetPrincipalUID(GetAccountName(application, false), ref userPrincipalID);

				// get principal ID for base account
				returnValue3 = wrapper_.hScwGetPrincipalUID(BASEACCOUNT, ref adminPrincipalID);

				if(Failed(returnValue) || Failed(returnValue2) || Failed(returnValue3))
				{
					throw new SecurityObjectException("Error" , null, 30005u);
				}

				byte[] byData = new byte[ACLDATASIZE];

				// Tell the SC which ACLs we are defining
				byte i = 0;
				byData[i] = SCW_RESOURCEOPERATION_FILE_READ;
				byData[++i] = 1;
				byData[++i] = 5;
				byData[++i] = 1;
				byData[++i] = adminPrincipalID;
				byData[++i] = 2;
				byData[++i] = appPrincipalID;
				byData[++i] = userPrincipalID;

				byData[++i] = SCW_RESOURCEOPERATION_FILE_WRITE;
				byData[++i] = 0;
				byData[++i] = 3;
				byData[++i] = 2;
				byData[++i] = adminPrincipalID;
				byData[++i] = appPrincipalID;

				byData[++i] = SCW_RESOURCEOPERATION_FILE_EXTEND;
				byData[++i] = 0;
				byData[++i] = 3;
				byData[++i] = 2;
				byData[++i] = adminPrincipalID;
				byData[++i] = appPrincipalID;
            
				byData[++i] = SCW_RESOURCEOPERATION_FILE_DELETE;
				byData[++i] = 0;
				byData[++i] = 2; 
				byData[++i] = 1;
				byData[++i] = adminPrincipalID;

				byData[++i] = SCW_RESOURCEOPERATION_FILE_GETATTRIBUTES;
				byData[++i] = 0;
				byData[++i] = 2;
				byData[++i] = 1;
				byData[++i] = adminPrincipalID;

				byData[++i] = SCW_RESOURCEOPERATION_FILE_SETATTRIBUTES;
				byData[++i] = 0;
				byData[++i] = 2;
				byData[++i] = 1;
				byData[++i] = adminPrincipalID;

				byData[++i] = SCW_RESOURCEOPERATION_FILE_CRYPTO;
				byData[++i] = 1;
				byData[++i] = 5;
				byData[++i] = 1;
				byData[++i] = adminPrincipalID;
				byData[++i] = 2;
				byData[++i] = appPrincipalID;
				byData[++i] = userPrincipalID;

				byData[++i] = SCW_RESOURCEOPERATION_DIR_ACCESS;
				byData[++i] = 0;
				byData[++i] = 2;
				byData[++i] = 1;
				byData[++i] = adminPrincipalID;

				byData[++i] = SCW_RESOURCEOPERATION_DIR_CREATEFILE;
				byData[++i] = 0;
				byData[++i] = 3;
				byData[++i] = 2;
				byData[++i] = adminPrincipalID;
				byData[++i] = appPrincipalID;

				byData[++i] = SCW_RESOURCEOPERATION_DIR_ENUM;
				byData[++i] = 0;
				byData[++i] = 2;
				byData[++i] = 1;
				byData[++i] = adminPrincipalID;

				byData[++i] = SCW_RESOURCEOPERATION_DIR_DELETE;
				byData[++i] = 0;
				byData[++i] = 2;
				byData[++i] = 1;
				byData[++i] = adminPrincipalID;
			
				byData[++i] = SCW_RESOURCEOPERATION_DIR_GETATTRIBUTES;
				byData[++i] = 0;
				byData[++i] = 2;
				byData[++i] = 1;
				byData[++i] = adminPrincipalID;

				byData[++i] = SCW_RESOURCEOPERATION_DIR_SETATTRIBUTES;
				byData[++i] = 0;
				byData[++i] = 2;
				byData[++i] = 1;
				byData[++i] = adminPrincipalID;

				byData[++i] = SCW_RESOURCEOPERATION_SETACL;
				byData[++i] = 0;
				byData[++i] = 2;
				byData[++i] = 1;
				byData[++i] = adminPrincipalID;

				byData[++i] = SCW_RESOURCEOPERATION_GETACL;
				byData[++i] = 0;
				byData[++i] = 3;
				byData[++i] = 2;
				byData[++i] = adminPrincipalID;
				byData[++i] = appPrincipalID;

				for (int j = i+1; j < ACLDATASIZE; j++) 
				{
					byData[j] = 0;
				}
				wrapper_.hScwSetFileLength(byAclHandle, 0);
				
				// write in the first 'i + 1' characters (indices 0 to i)
				byte off = 0;
				returnValue = wrapper_.hScwWriteFile(byAclHandle, byData, (byte)(i + 1), ref off);
				wrapper_.hScwCloseFile(byAclHandle);
				if (Failed(returnValue))
				{
					throw new SmartCardException("Error" , null, (uint)returnValue);
				}
				// check number of characters written for fault
				if (off != i + 1)
				{
					throw new SecurityObjectException("Error" , null, 30030u);
				}

				returnValue2 = (uint)wrapper_.hScwSetFileACL(strFilePath, strFilePath);
				if (Failed(returnValue2))
				{
					throw new SmartCardException("Error" , null, (uint)returnValue2);
				}
			}
			finally
			{
				wrapper_.hScwCloseFile(byAclHandle);
			}
		}

		///Creates a SMC key file on the application.  This file has the appropriate
		///smart card access control lists attached to it, as well as encrypted
		///user and administrator passwords (encrypted on the server, and stored as encrypted
		///text).
		protected internal void CreateKptFile(string fileName, string password)
		{
			uint returnValue;
			byte byFileHandle = 0;
			byte[] buffer = new byte[KPTDATASIZE];
			byte index = 0;
			buffer[index++] = 0;
			buffer[index++] = 0;
			buffer[index++] = 1;
			buffer[index++] = (byte)MAXPWDRETRIES;
			buffer[index++] = (byte)MAXPWDRETRIES;
			buffer[index++] = PWDINPUTLENGTH;

			for (int j = index; j < KPTDATASIZE; j++) 
			{
				buffer[j] = 0;
			}
			
			byte[] byPasswordBytes = new Byte[PWDINPUTLENGTH];
			
			if (!GetPasswordBytes(password, ref byPasswordBytes))
			{
				throw new SecurityObjectException("Error" , null, 30008u);
			}
			byPasswordBytes.CopyTo(buffer, index);
			index += PWDINPUTLENGTH;

			string nullString = "/s/a/root";
			returnValue = wrapper_.hScwCreateFile(fileName, nullString, ref byFileHandle);
			wrapper_.hScwCloseFile(byFileHandle);
			byte bytesWritten = 0;
			returnValue = wrapper_.hScwWriteFileByName(fileName, buffer, 0, index, ref bytesWritten);
			if (Failed(returnValue))
			{
				throw new SmartCardException("Error" , null, (uint)returnValue);
			}
		}

		///Erase all traces of the application in question -- note that this eliminates
		///all of the data for the area in question.  If password or lack of authentication
		///is an issue, failure will ensue.
		public void EraseApplication(string application)
		{
			uint returnValue = 2147483783u;
			uint returnValue2 = 2147483782u;
			uint returnValue3 = 0;
			string basePath = "/" + application;
			string filename = String.Empty;
			StringBuilder buffer = new StringBuilder(SCPATHLENGTH);
			ushort ctr = 0;
			do
			{
				returnValue3 = wrapper_.hScwEnumFile(basePath, 
					ref ctr, // get next ctr, starting ctr is 0
					buffer, //Folder/File on the SC
					(byte)buffer.Capacity);
				if (Succeeded(returnValue3))
				{
					// build file path for the one found
					filename = basePath + "/" + buffer;

					// if found file is the currently open one
					// then close it. delete does require this
					if(this.strFilePath != null)
					{
                        if (filename.CompareTo(this.strFilePath) == 0)
                        {
                            this.EraseData(true);
                        }
                    }

					// then check to see if it belongs to this Application
					// need this since enum returns all folders and
					// applications return fail from delete
					if(string.Compare(
						/* file name without the '/' char */ basePath.Replace("/", string.Empty),
						application, true, 
						CultureInfo.InvariantCulture) == 0 )
					{
                        returnValue = (uint)wrapper_.hScwDeleteFile(filename); // Delete file. 
						break;
					}
				}
			}while (returnValue3 == 0);

			wrapper_.hScwDeleteFile(basePath); // Delete the directory

			//delete account files as well
			string accountPath = "/s/k/";
			accountPath += this.GetAccountName(application, true);
			returnValue3 = wrapper_.hScwDeleteFile(accountPath); 
				
			string accountPath2 = "/s/k/";
			accountPath2 += this.GetAccountName(application, false);
			returnValue3 = wrapper_.hScwDeleteFile(accountPath2); 

			//and the application 
			string accountPath3 = "/s/a/";
			accountPath3 += application;
			returnValue3 = wrapper_.hScwDeleteFile(accountPath3); 

			if (Failed(returnValue) && returnValue != 2147483783u)
			{
				throw new SmartCardException("Error" , null,  (uint)returnValue);
			}
			if (Failed(returnValue2) && returnValue2 != 2147483782u && returnValue2 != 2147483783u)
			{
				throw new SmartCardException("Error" , null, (uint)returnValue2);
			}
		}

		/// Reads the administrator password from the administrator account file
		protected internal void GetAdminName(string fileName, out string password)
		{
			string accountPath = String.Format(CultureInfo.InvariantCulture, "/s/k/{0}", this.GetAccountName(fileName, true));

			byte[] data = new byte[PWDINPUTLENGTH];
			uint retVal;
			byte size = 0;

			//read in the password value
			retVal = wrapper_.hScwReadFileByName(accountPath, ref data, 6, PWDINPUTLENGTH, ref size);
			if (Failed(retVal))
			{
				throw new SmartCardException("Error-GetAdminName" , null, (uint)retVal);
			}
			if (size == PWDINPUTLENGTH)
			{
				password = String.Empty;
				for (int j = 0; j < PWDINPUTLENGTH; j++)
				{
					// append new characters
					password += Convert.ToChar(data[j], CultureInfo.InvariantCulture);
				}

				password = password.PadRight((int)PWDINPUTLENGTH, '\0');
				strAdminPwd = GetPasswordString(password);
			}
			else
			{
				throw new SecurityObjectException("Error-GetAdminName" , null, 30030u);
			}
		}

		/// <summary>
		/// Check to see if an application already exists on the smartcard
		/// </summary>
		/// <param name="application"></param>
		/// <returns>TRUE if found; else FALSE</returns>
		public bool ApplicationExists(string application)
		{
			string basePath = "/";
			bool returnValue = false;
			StringBuilder buffer = new StringBuilder(SCPATHLENGTH);		
			ushort ctr = 0;
			uint returnValue2;
			//Enumerate the root directory for resources.
			do
			{
				returnValue2 = wrapper_.hScwEnumFile(basePath, 
					ref ctr, // get next ctr, starting ctr is 0
					buffer, //Folder/File on the SC
					(byte)buffer.Capacity);
				if (Succeeded(returnValue2))
				{
					if (application == buffer.ToString())
					{
						returnValue = true;
						break;
					}
				}
			}while (returnValue2 == 0 && returnValue == false);
			return returnValue;
		}

		/// <summary>
		/// Close the SmartCard wrapper connection.  Should be called by
		/// the consumer for all SmartCard objects. 
		/// Close() is implemented through the
		/// Dispose method implemented below.
		/// </summary>
		public void Close()
		{
			this.Dispose();
		}

		/// <summary>
		/// Attaches to the smartcard drive via the wrapper class.  Connection is then
		/// represented by a SCARD file handle stored in the wrapper.
		/// </summary>
		/// <param name="cardName">Name of smartcard drive to attach to</param>
		/// <param name="showGui">Show the SC GUI or not</param>
		/// <returns></returns>
		public bool AttachToCard(string cardName, bool showGui)
		{
			int rtrnVal = wrapper_.Connect(cardName, showGui);
			if ( !WinscardReturnCodes.IsSuccessfulReturnCode(rtrnVal) )
			{
				//need to convert this into a uint to accomodate the SecurityDeviceException constructor
				uint UintErrorCode = System.BitConverter.ToUInt32(System.BitConverter.GetBytes(rtrnVal), 0);
				throw new SmartCardException ("Error" , null, UintErrorCode);
			}
			return true;
		}
		#region IDisposable Members

		/// <summary>
		/// Clean up implementation for the three dispose cases 
		/// discussed in the framework design guidelines.  
		/// Dictates the immediate resource release for the SmartCard()
		/// object via a close action, much more deterministic destruction algorithm for SmartCard().
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			// Take this object off the finalization queue.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Protected Dispose implementation that deauthenticates from smartcard 
		/// and closes the connection to the smartcard via the wrapper for all 
		/// disposal cases.
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			// check for initial disposal state
			if (!this.disposed)
			{
				if (this.strAppName != null)
				{
					// NOTE: We deauth both admin and user here because we
					// do not know what state the underlying smartcard object
					// is in at the time of the dispose action.
					wrapper_.hScwDeauthenticateName(GetAccountName(this.strAppName, true));
					wrapper_.hScwDeauthenticateName(GetAccountName(this.strAppName, false));
				}

				// release the connection via the wrapper class
				this.wrapper_.Disconnect();

				// finally we reinitialize all member data.
				this.strAppName = null;
				this.Modified = true;
				this.AdminAuthenticated = false;
				this.EncryptEnabled = true;
				eSecurityKeyItems.ClearAllSecKeys();
				this.strAdminPwd = null;
				this.strUserPwd = null;
				this.strAppName = null;
				this.strFilePath = null;

				// if disposing upon explicit action
				// clean up the wrapper and maintain the idisposable 
				// contract.
				if (disposing)
				{
					if (wrapper_ != null)
					{
						this.wrapper_.Dispose();
					}
				}
			}
			// and disposed
			disposed = true;
		}
		#endregion

		/// <summary>
		/// Identifies whether a Smart Card function call failed or not
		/// </summary>
		/// <param name="inValue"></param>
		/// <returns></returns>
		private bool Failed(uint inValue)
		{
			return !(inValue == 0);
		}

		/// <summary>
		/// Oposite of Failed() -- just syntactic suger
		/// </summary>
		/// <param name="inValue"></param>
		/// <returns></returns>
		private bool Succeeded(uint inValue)
		{
			return !(Failed(inValue));
		}

		private bool disposed = false;

		private string strAppName;
		private string strFilePath;
		private bool EncryptEnabled;
		private bool AdminAuthenticated;
		private string strAdminPwd;
		private string strUserPwd;
		protected internal bool Modified;
		///PRIVONEX defined resource
		private static readonly ushort PRIVONEX_DEFINED_ITEM = 0x1;
		private static readonly int MIN_SSKVALUE = 0x0;
		private static readonly int MAX_SSKVALUE = 0xFFFF;
		private static readonly String UNDEFINEDSSKDESCR = "Unknown";

		private static String CARDNAME = "";
		private static ArrayList CARDLIST = new ArrayList();

		// Add for assorted constants.
		private SecurityKeyCollection eSecurityKeyItems;
		private static readonly String IDS_ADMINSUFFIX = "Admin";
		private static readonly String IDS_USERSUFFIX = "User";
		private static readonly byte PWDINPUTLENGTH = 8;
		private static readonly int SCPATHLENGTH = 32;				// SC_PATH_LENGTH
		private static readonly int KEYMATERIALSIZE = 11;
		private static readonly int KPTDATASIZE = 30;
		private static readonly int ACLDATASIZE = 120;
		private static readonly int MAXPWDRETRIES = 10;
		private static readonly int UNDEFINEDSSKVALUE = 0;
		private static readonly int MAXSSKCOUNT = 23;
		private static readonly int MAXDESCRLENGTH = 8;
		private static readonly int DATASIZE = MAXSSKCOUNT * (MAXDESCRLENGTH + 3) + 2;
		private static readonly ushort ENCRYPTSIZE = 120; //Encrypt in 120 byte chunks (size of MAC/SD Write/Read, divisible by 8 for encrypt)
		private static readonly String BASEACCOUNT = "base";
		private static readonly int CM_DES = 144;
		private static readonly int MODE_DES_ECB = 0;
		private static readonly int MODE_DES_DECRYPT = 32;

		//Access Control List and Resource typing
		private static readonly ushort SCW_FILEATTR_DIRF = 0x8000;
		private static readonly byte SCW_RESOURCETYPE_FILE = 0x00;
		private static readonly byte SCW_RESOURCETYPE_DIR = 0x10;
		private static readonly byte SCW_RESOURCETYPE_ANY = 0xE0;
		private static readonly byte SCW_RESOURCEOPERATION_FILE_READ = (byte)(SCW_RESOURCETYPE_FILE | 0x01);
		private static readonly byte SCW_RESOURCEOPERATION_FILE_WRITE = (byte)(SCW_RESOURCETYPE_FILE | 0x02);
		private static readonly byte SCW_RESOURCEOPERATION_FILE_EXTEND = (byte)(SCW_RESOURCETYPE_FILE | 0x04);
		private static readonly byte SCW_RESOURCEOPERATION_FILE_DELETE = (byte)(SCW_RESOURCETYPE_FILE | 0x05);
		private static readonly byte SCW_RESOURCEOPERATION_FILE_GETATTRIBUTES = (byte)(SCW_RESOURCETYPE_FILE | 0x06);
		private static readonly byte SCW_RESOURCEOPERATION_FILE_SETATTRIBUTES = (byte)(SCW_RESOURCETYPE_FILE | 0x07);
		private static readonly byte SCW_RESOURCEOPERATION_FILE_CRYPTO = (byte)(SCW_RESOURCETYPE_FILE | 0x08);

		private static readonly byte SCW_RESOURCEOPERATION_DIR_ACCESS = (byte)(SCW_RESOURCETYPE_DIR | 0x01);
		private static readonly byte SCW_RESOURCEOPERATION_DIR_CREATEFILE = (byte)(SCW_RESOURCETYPE_DIR | 0x02);
		private static readonly byte SCW_RESOURCEOPERATION_DIR_ENUM = (byte)(SCW_RESOURCETYPE_DIR | 0x03);
		private static readonly byte SCW_RESOURCEOPERATION_DIR_DELETE = (byte)(SCW_RESOURCETYPE_DIR | 0x04);
		private static readonly byte SCW_RESOURCEOPERATION_DIR_GETATTRIBUTES = (byte)(SCW_RESOURCETYPE_DIR | 0x05);
		private static readonly byte SCW_RESOURCEOPERATION_DIR_SETATTRIBUTES = (byte)(SCW_RESOURCETYPE_DIR | 0x06);

		private static readonly byte SCW_RESOURCEOPERATION_SETACL = (byte)(SCW_RESOURCETYPE_ANY | 0x1D);
		private static readonly byte SCW_RESOURCEOPERATION_GETACL = (byte)(SCW_RESOURCETYPE_ANY | 0x1E);
		private static readonly byte SCW_RESOURCEOPERATION_ANY = (byte)(SCW_RESOURCETYPE_ANY | 0x1F);

		private WfSCWrapper wrapper_ = new WfSCWrapper();
	} // public class SmartCard
} // namespace SecurityDevice

using BELDERIX.API.Licensing.Authentication.DAL;
using BELDERIX.API.Licensing.Authentication.Enums;
using BELDERIX.API.Licensing.Authentication.Extensions;
using BELDERIX.API.Licensing.Authentication.Mappers;
using BELDERIX.API.Licensing.Authentication.Models;
using BELDERIX.API.Licensing.CredentialManager;
using BELDERIX.API.Licensing.Helpers;
using BELDERIX.API.Licensing.Logging;
using BELDERIX.API.Licensing.Storage.File;
using System;
using System.IO;

namespace BELDERIX.API.Licensing.Authentication.Storage
{
	/// <summary>
	/// Keeps one BelderixId per client id. Identity and scopes go to a file, and token values go to
	/// the Windows credential store. Callers always get deep copies of the cached instance.
	/// </summary>
	public sealed class AuthenticationStorage : FileStorageBase
	{
		private readonly string filePath;
		private readonly string clientId;
		/// <summary>
		/// This lock is static, so all instances share it whatever their client id.
		/// </summary>
		private static readonly object authFileLock = new object();

		// BelderixID loaded
		private bool belderixIdLoaded;
		private BelderixId belderixId;

		public AuthenticationStorage(string clientId)
		{
			this.clientId = clientId;
			filePath = PathHelper.GetAuthFilePath(clientId);
		}

		public AuthenticationStorage(string clientId, string directoryPath)
		{
			this.clientId = clientId;
			// For client id "abc" the file is "BELDERIX_abc.auth".
			string fileName = "BELDERIX_" + clientId + ".auth";
			filePath = Path.Combine(directoryPath, fileName);
		}

		public BelderixId ReadBelderixId()
		{
			BelderixIdDAL belderixIdDAL;

			lock(authFileLock)
			{
				// After the first load, the file is not read again, even when nothing was stored.
				if(belderixIdLoaded)
				{
					// Belderix ID was loaded earlier	
					return belderixId?.DeepCopy();
				}
				else
				{
					// Load Belderix ID from file
					belderixIdDAL = Read<BelderixIdDAL>(filePath);
					if(belderixIdDAL == null)
					{
						// There is no Belderix ID stored
						belderixIdLoaded = true;
						return null;
					}

					// Load tokens from Confidential storage
					LoadToken(belderixIdDAL, TokenType.AccessToken);
					LoadToken(belderixIdDAL, TokenType.RefreshToken);

					// Map to Domain model			
					BelderixIdMapper BelderixIdMapper = new BelderixIdMapper();
					belderixId = BelderixIdMapper.DalToDomain(belderixIdDAL);
					belderixIdLoaded = true;

					// A copy is returned so callers cannot change the cached instance.
					return belderixId.DeepCopy();
				}
			}
		}

		public bool RemoveBelderixId()
		{
			lock(authFileLock)
			{
				RemoveConfidentialValue(TokenType.AccessToken);
				RemoveConfidentialValue(TokenType.RefreshToken);

				belderixId = null;
				// Later reads return null without reading the file, whatever Delete returns.
				belderixIdLoaded = true;

				return this.Delete(filePath);

			}
		}

		public bool SaveBelderixId(BelderixId belderixId)
		{
			if(belderixId == null)
			{
				return false;
			}

			lock(authFileLock)
			{
				// Map to DAL model
				BelderixIdMapper belderixIdMapper = new BelderixIdMapper();
				BelderixIdDAL belderixIdDAL = belderixIdMapper.DomainToDal(belderixId);

				// Save the AccessToken
				if(belderixIdDAL.AccessToken == null || TokenIsExpired(belderixIdDAL.AccessToken) || string.IsNullOrEmpty(belderixIdDAL.AccessToken.Value))
				{
					// A missing, expired or empty token is removed from the credential store and
					// left out of the file. A null domain token maps to a null DAL token, so the
					// else branch never sees null.
					RemoveConfidentialValue(TokenType.AccessToken);
					belderixIdDAL.AccessToken = null;
				}
				else if(belderixId.AccessToken.IsChanged)
				{
					SaveToken(belderixIdDAL, TokenType.AccessToken);
					// The file keeps a reference such as
					// "WindowsCredentialManager->BELDERIX:abc:AccessToken" in place of the token.
					belderixIdDAL.AccessToken.Value = "WindowsCredentialManager->" + GetResourceName(TokenType.AccessToken);
					// This clears the flag on the caller's object, so the next save skips an
					// unchanged token.
					belderixId.AccessToken.IsChanged = false;
				}
				else
				{
					// An unchanged token is written as the same reference, never as its value.
					belderixIdDAL.AccessToken.Value = "WindowsCredentialManager->" + GetResourceName(TokenType.AccessToken);
				}

				// Save the RefreshToken
				if(belderixIdDAL.RefreshToken == null || TokenIsExpired(belderixIdDAL.RefreshToken) || string.IsNullOrEmpty(belderixIdDAL.RefreshToken.Value))
				{
					RemoveConfidentialValue(TokenType.RefreshToken);
					belderixIdDAL.RefreshToken = null;
				}
				else if(belderixId.RefreshToken.IsChanged)
				{
					SaveToken(belderixIdDAL, TokenType.RefreshToken);
					belderixIdDAL.RefreshToken.Value = "WindowsCredentialManager->" + GetResourceName(TokenType.RefreshToken);
					belderixId.RefreshToken.IsChanged = false;
				}
				else
				{
					belderixIdDAL.RefreshToken.Value = "WindowsCredentialManager->" + GetResourceName(TokenType.RefreshToken);
				}

				var result = Save(belderixIdDAL, filePath);
				// The copy is taken after IsChanged is cleared, so the cache matches what was
				// stored.
				this.belderixId = belderixId.DeepCopy();
				belderixIdLoaded = true;

				return result;
			}
		}

		/// <summary>
		/// Load the Token from confidential storage
		/// </summary>
		/// <param name="belderixIdDAL">Belderix ID</param>
		/// <param name="tokenType">Token type</param>
		/// <returns>Belderix ID or null when no token has been loaded</returns>
		private BelderixIdDAL LoadToken(BelderixIdDAL belderixIdDAL, TokenType tokenType)
		{
			if(belderixIdDAL == null)
			{
				// No token has been loaded							
				return null;
			}

			switch(tokenType)
			{
				case TokenType.AccessToken:
					belderixIdDAL.AccessToken = LoadConfidentialValue(belderixIdDAL.Name, belderixIdDAL.AccessToken);
					break;
				case TokenType.RefreshToken:
					belderixIdDAL.RefreshToken = LoadConfidentialValue(belderixIdDAL.Name, belderixIdDAL.RefreshToken);
					break;
			}

			return belderixIdDAL;
		}

		/// <summary>
		/// Read the token from confidential storage
		/// </summary>
		/// <param name="UserName">Name</param>
		/// <param name="tokenDAL">Token</param>
		/// <returns>Token</returns>
		private TokenDAL LoadConfidentialValue(string UserName, TokenDAL tokenDAL)
		{
			if(tokenDAL == null)
			{
				return null;
			}

			if(TokenIsExpired(tokenDAL))
			{
				RemoveConfidentialValue(tokenDAL.Type);
				return null;
			}

			PasswordVault passwordVault = new PasswordVault();
			PasswordCredential passwordCredential = passwordVault.Retrieve(GetResourceName(tokenDAL.Type));

			// Did not find the token
			if(passwordCredential == null)
			{
				return null;
			}

			// Found the token with different username
			if(passwordCredential.UserName != UserName)
			{
				// This deletes entries stored for another user name, so one user's tokens are not
				// returned for another.
				RemoveConfidentialValue(tokenDAL.Type);
				return null;
			}

			// Save the confidential value to the token DAL
			tokenDAL.ValueConfidential = passwordCredential.Password;
			return tokenDAL;
		}

		/// <summary>
		/// Save the token to confidential storage
		/// </summary>
		/// <param name="belderixIdDAL">Belderix ID</param>
		/// <param name="tokenType">Token type</param>
		private void SaveToken(BelderixIdDAL belderixIdDAL, TokenType tokenType)
		{
			if(belderixIdDAL == null)
			{
				return;
			}

			switch(tokenType)
			{
				case TokenType.AccessToken:
					SaveConfidentialValue(belderixIdDAL.Name, belderixIdDAL.AccessToken);
					break;
				case TokenType.RefreshToken:
					SaveConfidentialValue(belderixIdDAL.Name, belderixIdDAL.RefreshToken);
					break;
			}
		}

		/// <summary>
		/// Save the token to confidential storage
		/// </summary>
		/// <param name="UserName">Name</param>
		/// <param name="tokenDAL">Token</param>
		private void SaveConfidentialValue(string UserName, TokenDAL tokenDAL)
		{
			if(tokenDAL == null)
			{
				return;
			}

			PasswordVault passwordVault = new PasswordVault();
			PasswordCredential passwordCredential = new PasswordCredential
			{
				Resource = GetResourceName(tokenDAL.Type),
				UserName = UserName,
				Password = tokenDAL.ValueConfidential
			};

			try
			{
				// A write failure is only logged, and the file is still saved.
				passwordVault.Add(passwordCredential);
			}
			catch(Exception ex)
			{
				ActivationLogger.GetInstance().WriteError("Error writing to confidential storage. Message: " + ex.Message);
			}
		}

		/// <summary>
		/// Changes only the credential store and the given object, which must not be null. The file
		/// and cache keep the token until the next save.
		/// </summary>
		internal void RemoveToken(BelderixId belderixId, TokenType tokenType)
		{

			switch(tokenType)
			{
				case TokenType.AccessToken:
					// Remove it from confidential storage
					RemoveConfidentialValue(TokenType.AccessToken);

					// Remove the token in the Domain
					belderixId.AccessToken = null;
					break;
				case TokenType.RefreshToken:
					// Remove it from confidential storage
					RemoveConfidentialValue(TokenType.RefreshToken);

					// Remove the token in the Domain
					belderixId.RefreshToken = null;
					break;
			}
		}

		private void RemoveConfidentialValue(TokenType tokenType)
		{
			PasswordVault passwordVault = new PasswordVault();
			PasswordCredential passwordCredential = new PasswordCredential
			{
				Resource = GetResourceName(tokenType)
			};

			try
			{
				// Any failure is ignored. The entry is matched by resource name alone.
				passwordVault.Remove(passwordCredential);
			}
			catch
			{
			}
		}

		private string GetResourceName(TokenType tokenType)
		{
			return $"BELDERIX:{clientId}:{tokenType}";
		}

		private bool TokenIsExpired(TokenDAL tokenDAL)
		{
			// There is no margin here, unlike IsValid, which treats a token as expired 10 s early.
			return DateTime.Now >= tokenDAL.Expiration;
		}
	}
}

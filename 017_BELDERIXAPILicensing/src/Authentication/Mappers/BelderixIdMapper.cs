/*
 * Converts a BelderixId between its domain form and its file form in both directions, handing each
 * token to TokenMapper and each scope to ScopeMapper. A null input yields null. Both directions
 * build a fresh scope list, so the result never shares a list with its source.
 */
using BELDERIX.API.Licensing.Authentication.DAL;
using BELDERIX.API.Licensing.Authentication.Models;
using System.Collections.Generic;

namespace BELDERIX.API.Licensing.Authentication.Mappers
{
	internal sealed class BelderixIdMapper
	{
		internal BelderixIdDAL DomainToDal(BelderixId belderixId)
		{
			if(belderixId == null)
				return null;

			var belderixIdDal = new BelderixIdDAL
			{
				Name = belderixId.Name,
				IsVerified = belderixId.IsVerified,
				Scopes = new List<ScopeDAL>()
			};

			// Domain to DAL - Token
			var tokenMapper = new TokenMapper();
			belderixIdDal.AccessToken = tokenMapper.DomainToDal(belderixId.AccessToken);
			belderixIdDal.RefreshToken = tokenMapper.DomainToDal(belderixId.RefreshToken);

			// Domain to DAL - Scope
			var scopeMapper = new ScopeMapper();
			// Throws if Scopes has been set to null; a null scope entry is mapped to a null entry.
			foreach(Scope scope in belderixId.Scopes)
			{
				belderixIdDal.Scopes.Add(scopeMapper.DomainToDal(scope));
			}

			return belderixIdDal;
		}

		internal BelderixId DalToDomain(BelderixIdDAL belderixIdDAL)
		{
			if(belderixIdDAL == null)
				return null;

			var belderixId = new BelderixId
			{
				Name = belderixIdDAL.Name,
				IsVerified = belderixIdDAL.IsVerified,
				Scopes = new List<Scope>()
			};

			// DAL to Domain - Token
			var tokenMapper = new TokenMapper();
			belderixId.AccessToken = tokenMapper.DalToDomain(belderixIdDAL.AccessToken);
			belderixId.RefreshToken = tokenMapper.DalToDomain(belderixIdDAL.RefreshToken);

			// DAL to Domain - Scope
			var scopeMapper = new ScopeMapper();
			// Throws if the file form's Scopes is null; a null ScopeDAL entry becomes a null
			// Scope.
			foreach(ScopeDAL scopeDAL in belderixIdDAL.Scopes)
			{
				belderixId.Scopes.Add(scopeMapper.DalToDomain(scopeDAL));
			}

			return belderixId;
		}
	}
}

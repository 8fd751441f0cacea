/*
 * Copies a scope's name and last-used time between the domain and file forms, returning null for a
 * null input.
 */
using BELDERIX.API.Licensing.Authentication.DAL;
using BELDERIX.API.Licensing.Authentication.Models;

namespace BELDERIX.API.Licensing.Authentication.Mappers
{
	internal sealed class ScopeMapper
	{
		internal ScopeDAL DomainToDal(Scope scope)
		{
			if(scope == null)
				return null;

			// Lastused is a DateTime value, so the copy holds its own timestamp.
			return new ScopeDAL
			{
				Name = scope.Name,
				Lastused = scope.Lastused
			};
		}

		internal Scope DalToDomain(ScopeDAL scopeDAL)
		{
			if(scopeDAL == null)
				return null;

			return new Scope
			{
				Name = scopeDAL.Name,
				Lastused = scopeDAL.Lastused
			};
		}
	}
}

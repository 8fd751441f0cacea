/*
 * Defines the add-in's exception hierarchy on top of the Map IM IMException: LandCHException is
 * the common root and LandCHDataException groups data and data-model errors. Most concrete
 * exceptions build their message from format strings in Resources, so callers pass only names or
 * details. Each type keeps a SerializationInfo constructor so it can be serialized along with the
 * [Serializable] attribute.
 */
using System;
using System.Runtime.Serialization;
using Autodesk.Map.IM.Exception;
using BELDERIX.IM.CH.LandCH.Properties;

namespace BELDERIX.IM.CH.LandCH
{
	[Serializable]
	public abstract class LandCHException : IMException
	{
		protected LandCHException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		protected LandCHException(string message) : base(message)
		{
		}

		/// <summary>
		/// The explicit null fills the base constructor's third string argument, so the root type
		/// passes only message and inner exception.
		/// </summary>
		protected LandCHException(string message, System.Exception innerException) : base(message, innerException, (string)null)
		{
		}
	}

	[Serializable]
	public abstract class LandCHDataException : LandCHException
	{
		protected LandCHDataException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		protected LandCHDataException(string message) : base(message)
		{
		}

		protected LandCHDataException(string message, System.Exception innerException) : base(message, innerException)
		{
		}
	}

	[Serializable]
	public sealed class FeatureRulesNotFoundException : LandCHDataException
	{
		/// <summary>
		/// Private because the class is sealed: nothing derives from it, and the serializer can
		/// still reach this constructor.
		/// </summary>
		private FeatureRulesNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		public FeatureRulesNotFoundException() : base(Resources.ExceptionFeatureRuleNotFound)
		{
		}

		public FeatureRulesNotFoundException(string message) : base(message)
		{
		}
	}

	[Serializable]
	public class InvalidDataModelException : LandCHDataException
	{
		protected InvalidDataModelException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// With one argument, the message is the missing-feature-class text, e.g.
		/// ("LM_AD_MUTPERIMETER") formats ExceptionInvalidDMFClassMissing with that name.
		/// </summary>
		internal InvalidDataModelException(string missingFClassName) : this(missingFClassName, Types.FeatureClass)
		{
		}

		/// <summary>
		/// The format receives the attribute as {0} and the class as {1}, the reverse of the
		/// parameter order; ("LM_AD_MUTPERIMETER", "ID_JOB") puts "ID_JOB" first.
		/// </summary>
		internal InvalidDataModelException(string fClassName, string missingAttributeName)
			: base(string.Format(Resources.ExceptionInvalidDMAttributeMissing, missingAttributeName, fClassName))
		{
		}

		internal InvalidDataModelException(string missingTypeName, Types missingType) : base(ExceptionMessage(missingTypeName, missingType))
		{
		}

		private static string ExceptionMessage(string missingTypeName, Types missingType)
		{
			switch (missingType)
			{
				case Types.None:
					return string.Format(Resources.ExceptionInvalidDMGeneral, missingTypeName);
				case Types.FeatureClass:
					return string.Format(Resources.ExceptionInvalidDMFClassMissing, missingTypeName);
				case Types.Domain:
					return string.Format(Resources.ExceptionInvalidDMDomainMissing, missingTypeName);
				case Types.Topology:
					return string.Format(Resources.ExceptionInvalidDMTopologyMissing, missingTypeName);
				// Reached only by casting an undefined number to Types, e.g. (Types)4; the
				// constructor then throws NotSupportedException instead of this exception.
				default:
					throw new NotSupportedException();
			}
		}

		public enum Types
		{
			None = 0,
			FeatureClass = 1,
			Domain = 2,
			Topology = 3,
		}
	}

	[Serializable]
	public class InvalidDataException : LandCHDataException
	{
		protected InvalidDataException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		/// <summary>
		/// The caller supplies only the detail, which ExceptionMessage inserts into the
		/// ExceptionInvalidData format.
		/// </summary>
		internal InvalidDataException(string message) : base(ExceptionMessage(message))
		{
		}

		private static string ExceptionMessage(string message)
		{
			return string.Format(Resources.ExceptionInvalidData, message);
		}
	}

	[Serializable]
	public class InvalidOperationLandCHException : LandCHException
	{
		protected InvalidOperationLandCHException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		internal InvalidOperationLandCHException(string message) : base(message)
		{
		}
	}

	[Serializable]
	public sealed class LandCHToolsNotFoundException : LandCHException
	{
		private LandCHToolsNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		internal LandCHToolsNotFoundException() : base(Resources.ExceptionLandCHToolsNotFound)
		{
		}
	}
}

/*
 * Loads property rows (FID, type id, number) from LM_OW_PROPERTY and turns each into a
 * PropertyInfo that carries its specialization features and their surface FIDs. It can also grow a
 * starting set of properties into every property linked to it by area intersection or DPR nesting.
 * All public lookups pass their rows to one private builder, which maps the type id to a spec
 * type, reads that type's specialization table and, for parcels, resolves each centroid to its
 * surface. GetDependantProperties resets three shared fields and walks each input.
 * HandleFoundFidProperty records each newly found FID and recurses, so the search is depth-first
 * and stops on properties already seen. The shared fields are overwritten by every
 * GetDependantProperties call.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using IM_Connection = Autodesk.Map.IM.Data.Provider.Connection;

using BELDERIX.IM.CH.AVGBS.Properties;

namespace BELDERIX.IM.CH.AVGBS
{
	public sealed class PropertyInfoFactory
	{
		/// <summary>
		/// Every command runs on this connection, and its selected job chooses which intersection
		/// tables the dependency queries read.
		/// </summary>
		private TBConnection connection;

		/// <summary>
		/// Stores a list of all fid's of PropertyInfo instances.
		/// </summary>
		List<long> fidproperties;
		/// <summary>
		/// Holds only properties found by the dependency walk, keyed by FID; the input properties
		/// are never added here.
		/// </summary>
		PropertyInfoList newproperties;
		/// <summary>
		/// Intersections whose AREA is below this threshold are ignored; it is read once at the
		/// start of each GetDependantProperties call.
		/// </summary>
		double minintersarea;


		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyInfoFactory"/> class.
		/// </summary>
		/// <param name="connection">The connection.</param>
		public PropertyInfoFactory(TBConnection connection)
		{
			this.connection = connection;
		}

		/// <summary>
		/// Gets the <see cref="PropertyInfo"/>s for a group of fid's.
		/// </summary>
		/// <param name="fidproperties">The fid's.</param>
		/// <returns></returns>
		public PropertyInfoList GetPropertyInfo(Int64[] fidproperties)
		{
			// An empty array returns an empty list without running any query.
			if (fidproperties.Length == 0)
			{
				return new PropertyInfoList();
			}

			// The alias "p" has to match the alias the string overload uses for LM_OW_PROPERTY.
			return GetPropertyInfo( AVGBS.BuildWhereClause(fidproperties, "p") );
		}

		/// <summary>
		/// Gets the <see cref="PropertyInfo"/> for a particular fid.
		/// </summary>
		/// <param name="fidproperty">The fid.</param>
		/// <returns></returns>
		public PropertyInfo GetPropertyInfo(Int64 fidproperty)
		{				
			// If no row matches the FID, this empty instance is returned rather than null or an
			// exception.
			PropertyInfo propertyinfo = new PropertyInfo();

			using (Command cmd = new Command("",connection))
			{
				cmd.CommandText = "select p.FID, p.ID_PROPERTY_TYPE, p.PROPERTY_NUMBER from LM_OW_PROPERTY p where p.FID = :fid";
				cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, fidproperty, System.Data.ParameterDirection.Input));

				using (DataReader reader = cmd.ExecuteReader())
				{
					if (reader.Read())
					{
						// The type id decides which specialization table is read, so a row with a
						// null type cannot be built and the FID is reported instead.
						if ( reader.IsDBNull(1) )
						{							
							throw new ApplicationException(
								string.Format(BELDERIX.IM.CH.AVGBS.Properties.Resources.PropertyHasNoType, reader.GetString(0)));
						}
						// Only the first matching row is used.
						propertyinfo = GetPropertyInfo( 
							reader.GetInt64(0), reader.GetInt32(1), reader.GetString(2) );
					}
				}
			}

			return propertyinfo;
		}

		/// <summary>
		/// Gets the <see cref="PropertyInfo"/>s based on a where clause.
		/// </summary>
		/// <param name="whereclause">The where clause.</param>
		/// <returns></returns>
		public PropertyInfoList GetPropertyInfo(String whereclause)
		{
			PropertyInfoList propertylist = new PropertyInfoList();

			// A null or empty clause returns an empty list rather than running a query that ends
			// in a bare "where".
			if (string.IsNullOrEmpty(whereclause))
			{
				return propertylist;
			}

			using (Command cmd = new Command("",connection))
			{
				// The clause is inserted as text, so it must be a valid condition that refers to
				// the table alias p.
				cmd.CommandText = string.Format(
					"select p.FID, p.ID_PROPERTY_TYPE, p.PROPERTY_NUMBER from LM_OW_PROPERTY p where {0}", whereclause);

				using (DataReader reader = cmd.ExecuteReader())
				{
					while (reader.Read())
					{
						if ( reader.IsDBNull(1) )
						{							
							throw new ApplicationException(
								string.Format(BELDERIX.IM.CH.AVGBS.Properties.Resources.PropertyHasNoType, reader.GetString(0)));
						}
						propertylist.Add(
							reader.GetInt64(0), 
							GetPropertyInfo( reader.GetInt64(0), reader.GetInt32(1), reader.GetString(2) ) );
					}
				}
			}

			return propertylist;
		}

		/// <summary>
		/// Builds one PropertyInfo. It runs one query on the specialization table, plus one surface
		/// lookup for each parcel specialization. It throws when the property has no specialization
		/// rows.
		/// </summary>
		private PropertyInfo GetPropertyInfo(Int64 fidproperty, Int32 idtype, String propertynumber)
		{
			PropertyInfo propertyinfo = new PropertyInfo();

			propertyinfo.FidProperty = fidproperty;
			propertyinfo.Number = propertynumber;
			// GetPropertySpecType throws on an unknown type id, so no query runs for unsupported
			// types.
			propertyinfo.SpecializationType = GetPropertySpecType(idtype);
			propertyinfo.TbPropertyTypeID = idtype;

			using (Command cmd = new Command("",connection))
			{
				if (propertyinfo.SpecializationType == PropertySpecType.Dpr)
				{
					// The decode maps a DPR_LEVEL of 0 or NULL to 1 and keeps any other value. For
					// example, NULL gives 1, 0 gives 1 and 3 gives 3.
					cmd.CommandText = string.Format(
						"select FID, decode(DPR_LEVEL,0,1,NULL,1,DPR_LEVEL) from {0} where FID_OW_PROPERTY = :fid", 
						Implementations.CH.PropertyFactory.GetPropertySpecializationTable(propertyinfo.SpecializationType));
				}
				else
				{
					cmd.CommandText = string.Format(
						"select FID from {0} where FID_OW_PROPERTY = :fid", 
						Implementations.CH.PropertyFactory.GetPropertySpecializationTable(propertyinfo.SpecializationType));
				}

				cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, fidproperty, System.Data.ParameterDirection.Input));
				
				using (DataReader datareader = cmd.ExecuteReader())
				{
					while (datareader.Read())
					{
						PropertySpecialization specialization = new PropertySpecialization();
						specialization.FidSpecialization = datareader.GetInt64(0);

						// For parcels, the specialization FID is looked up as FID_CENTROID to find
						// the surface. For the other two types, the specialization feature is its
						// own surface.
						if (propertyinfo.SpecializationType == PropertySpecType.Parcel)
						{
							specialization.FidSurface = GetParcelSurfaceFid(specialization.FidSpecialization);
						}
						else if (propertyinfo.SpecializationType == PropertySpecType.Dpr)
						{
							// The level is overwritten on each row, so when a property has several
							// DPR rows the last row read decides DprLevel.
							propertyinfo.DprLevel = datareader.GetInt32(1);
							specialization.FidSurface = specialization.FidSpecialization;
						}
						else
						{
							specialization.FidSurface = specialization.FidSpecialization;
						}

						propertyinfo.Specializations.Add(specialization);
					}
				}
			}

			// Because of this check, every PropertyInfo the builder returns has at least one
			// specialization.
			if (propertyinfo.Specializations.Count == 0)
			{
				throw new ApplicationException(
					string.Format(BELDERIX.IM.CH.AVGBS.Properties.Resources.PropertyHasNoSpecializationFeature,
					fidproperty.ToString()));
			}

			return propertyinfo;
		}

		/// <summary>
		/// Returns FID_TSUR from the first row for the centroid, and throws when the centroid has
		/// no surface row.
		/// </summary>
		private Int64 GetParcelSurfaceFid(Int64 fidspecialization)
		{
			using (Command cmd = new Command("",connection))
			{
				cmd.CommandText = "select FID_TSUR from LM_REAL_ESTATE_TCEN where FID_CENTROID = :fid";
				cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, fidspecialization, System.Data.ParameterDirection.Input));

				using (DataReader reader = cmd.ExecuteReader())
				{
					if (reader.Read())
					{
						return reader.GetInt64(0);
					}
					else
					{
						throw new ApplicationException(
							string.Format(BELDERIX.IM.CH.AVGBS.Properties.Resources.ParcelHasNoAreaFeature,
							fidspecialization.ToString()));
					}
				}
			}
		}

		/// <summary>
		/// Gets the dependant properties for a List of <see cref="PropertyInfo"/> instances.
		/// </summary>
		/// <param name="properties">The properties.</param>
		/// <returns></returns>
		public PropertyInfoList GetDependantProperties(PropertyInfoList properties)
		{
			// All three shared fields are reset here, so nothing found by an earlier call carries
			// over.
			minintersarea = AVGBSFactory.GetInstance(this.connection).PropertyFactory.MinIntersArea;

			newproperties = new PropertyInfoList();
			// Seeding the seen list with the input keys keeps inputs out of the result. For
			// example, with input A, where A's parcel meets mine B and B meets A again, B is
			// returned and A is skipped.
			fidproperties = new List<long>(properties.Keys);

			foreach (PropertyInfo property in properties.Values)
			{
				// Only the inputs are walked here; properties found along the way are walked
				// through HandleFoundFidProperty's recursion.
				GetDirectDependantProperties(property);
			}

			return newproperties;
		}

		private void GetDirectDependantProperties(PropertyInfo property)
		{
			switch (property.SpecializationType)
			{
				case PropertySpecType.Parcel:
					GetMinesOnParcel(property);
					GetDprsOnParcel(property);
					break;
				case PropertySpecType.Dpr:
					// A DPR at level 1 looks outward to intersecting parcels, and any other level
					// looks for an enclosing DPR one level up. Both cases then look for DPRs one
					// level deeper inside it.
					if (property.DprLevel == 1) //tax number
					{
						GetParcelsAroundDpr(property);
					}
					else //register lines
					{
						GetDprAroundDpr(property);
					}
					GetDprsInDpr(property);
					break;
				case PropertySpecType.Mine:
					GetParcelsAroundMine(property);
					break;
			}
		}

		/// <summary>
		/// Each unseen FID is loaded, recorded, stored and walked before control returns. Recursion
		/// therefore runs new queries while the caller's reader is still open on the same
		/// connection. If loading throws, the FID is not recorded.
		/// </summary>
		private void HandleFoundFidProperty(Int64 fidproperty)
		{
			if (!fidproperties.Contains(fidproperty))
			{
				PropertyInfo propertyinfo = GetPropertyInfo(fidproperty);
				// Recording the FID before recursing ends cycles, such as a parcel and a mine that
				// point back to each other.
				fidproperties.Add(fidproperty);
				newproperties.Add(fidproperty, propertyinfo);
				GetDirectDependantProperties(propertyinfo);
			}
		}

		private void GetMinesOnParcel(PropertyInfo parcel)
		{
			using (Command cmd = new Command("",connection))
			{
				// The parcel surface is matched as FID_SEC and the mine as FID_PRIM in the
				// job-specific mine-to-parcel table.
				cmd.CommandText = string.Format(
					"select m.FID_OW_PROPERTY from LM_OW_MINE m, {0} i where i.FID_PRIM = m.FID and i.AREA >= :minarea and i.FID_SEC = :fid", 
					Implementations.CH.PropertyFactory.GetMineToParcelIntersTable(connection.Jobs.Selected));
				cmd.Parameters.Add(new DataParameter("minarea", DbDataType.FloatingPointNumber, minintersarea, System.Data.ParameterDirection.Input));
				// The fid parameter is added without a value so that one command can be reused,
				// with its value set once per specialization below.
				cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

				foreach (PropertySpecialization spec in parcel.Specializations)
				{
					cmd.Parameters["fid"].Value = spec.FidSurface;

					using (DataReader reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							HandleFoundFidProperty( reader.GetInt64(0) );
						}
					}
				}
			}
		}

		private void GetParcelsAroundMine(PropertyInfo mine)
		{
			using (Command cmd = new Command("",connection))
			{
				// This runs the mine-to-parcel relation the other way: the mine surface is
				// FID_PRIM, and parcel surfaces are traced through LM_REAL_ESTATE_TCEN back to
				// their real-estate property.
				cmd.CommandText = string.Format(
					"select re.FID_OW_PROPERTY from LM_OW_REAL_ESTATE re, LM_REAL_ESTATE_TCEN tcen, {0} i " +
						"where re.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.AREA >= :minarea and i.FID_PRIM = :fid",
						Implementations.CH.PropertyFactory.GetMineToParcelIntersTable(connection.Jobs.Selected));
				cmd.Parameters.Add(new DataParameter("minarea", DbDataType.FloatingPointNumber, minintersarea, System.Data.ParameterDirection.Input));
				cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

				foreach (PropertySpecialization spec in mine.Specializations)
				{
					cmd.Parameters["fid"].Value = spec.FidSurface;

					using (DataReader reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							HandleFoundFidProperty( reader.GetInt64(0) );
						}
					}
				}
			}
		}

		private void GetDprsOnParcel(PropertyInfo parcel)
		{
			using (Command cmd = new Command("",connection))
			{
				// Same as the mine lookup, but reads the DPR-to-parcel table and returns DPR
				// properties whose feature meets the parcel surface.
				cmd.CommandText = string.Format(
					"select d.FID_OW_PROPERTY from LM_OW_DPR d, {0} i where i.FID_PRIM = d.FID and i.AREA >= :minarea and i.FID_SEC = :fid", 
					Implementations.CH.PropertyFactory.GetDprToParcelIntersTable(connection.Jobs.Selected));
				cmd.Parameters.Add(new DataParameter("minarea", DbDataType.FloatingPointNumber, minintersarea, System.Data.ParameterDirection.Input));
				cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

				foreach (PropertySpecialization spec in parcel.Specializations)
				{
					cmd.Parameters["fid"].Value = spec.FidSurface;

					using (DataReader reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							HandleFoundFidProperty( reader.GetInt64(0) );
						}
					}
				}
			}
		}

		private void GetParcelsAroundDpr(PropertyInfo dpr)
		{
			using (Command cmd = new Command("",connection))
			{
				// Same join as GetParcelsAroundMine, here from a DPR surface through the
				// DPR-to-parcel table.
				cmd.CommandText = string.Format(
					"select re.FID_OW_PROPERTY from LM_OW_REAL_ESTATE re, LM_REAL_ESTATE_TCEN tcen, {0} i " +
						"where re.FID = tcen.FID_CENTROID and tcen.FID_TSUR = i.FID_SEC and i.AREA >= :minarea and i.FID_PRIM = :fid", 
					Implementations.CH.PropertyFactory.GetDprToParcelIntersTable(connection.Jobs.Selected));
				cmd.Parameters.Add(new DataParameter("minarea", DbDataType.FloatingPointNumber, minintersarea, System.Data.ParameterDirection.Input));
				cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

				foreach (PropertySpecialization spec in dpr.Specializations)
				{
					cmd.Parameters["fid"].Value = spec.FidSurface;

					using (DataReader reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							HandleFoundFidProperty( reader.GetInt64(0) );
						}
					}
				}
			}
		}

		private void GetDprsInDpr(PropertyInfo dpr)
		{
			using (Command cmd = new Command("",connection))
			{
				// Finds DPRs inside or covered by this DPR's geometry at exactly the next level.
				// Here d.DPR_LEVEL is compared raw, without decode.
				cmd.CommandText = 
					"select d.FID_OW_PROPERTY from LM_OW_DPR d, LM_OW_DPR dfrom " +
						"where dfrom.FID = :fid and " +
						"d.DPR_LEVEL = :dprlevel and sdo_relate(d.GEOM, dfrom.GEOM, 'mask=inside+coveredby') = 'TRUE'";
				// For a DprLevel of 1, the query asks for level 2.
				cmd.Parameters.Add(new DataParameter("dprlevel", DbDataType.Int64, dpr.DprLevel + 1, System.Data.ParameterDirection.Input));
				cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

				foreach (PropertySpecialization spec in dpr.Specializations)
				{
					cmd.Parameters["fid"].Value = spec.FidSurface;

					using (DataReader reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							HandleFoundFidProperty( reader.GetInt64(0) );
						}
					}
				}
			}
		}

		private void GetDprAroundDpr(PropertyInfo dpr)
		{
			// Counts enclosing DPR rows across all specializations, including ones already seen,
			// because the count rises before the seen check.
			Int32 surrounded = 0;

			using (Command cmd = new Command("",connection))
			{
				cmd.CommandText = 
					"select d.FID_OW_PROPERTY from LM_OW_DPR d, LM_OW_DPR din " +
						"where din.FID = :fid and decode(d.DPR_LEVEL,0,1,NULL,1,d.DPR_LEVEL) = :dprlevel and " +
						"sdo_relate(d.GEOM, din.GEOM, 'mask=contains+covers') = 'TRUE'";
				cmd.Parameters.Add(new DataParameter("dprlevel", DbDataType.Int64, dpr.DprLevel - 1, System.Data.ParameterDirection.Input));
				cmd.Parameters.Add(new DataParameter("fid", DbDataType.Int64, System.Data.ParameterDirection.Input));

				foreach (PropertySpecialization spec in dpr.Specializations)
				{
					cmd.Parameters["fid"].Value = spec.FidSurface;

					using (DataReader reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							surrounded++;
							HandleFoundFidProperty( reader.GetInt64(0) );
						}
					}
				}
			}

			// A DPR above level 1 must have at least one enclosing DPR one level up. If none is
			// found, the error names the property, its level and the level expected.
			if (dpr.DprLevel > 1 && surrounded == 0)
			{
				throw new ApplicationException(
					string.Format(BELDERIX.IM.CH.AVGBS.Properties.Resources.DprHasNoSurroundingDpr,
						dpr.FidProperty.ToString(), dpr.DprLevel.ToString(), (dpr.DprLevel - 1).ToString()));
			}
		}

		/// <summary>
		/// Returns a <see cref="PropertySpecType"/> for given ID_PROPERTY_TYPE.
		/// </summary>
		/// <param name="id">The id_property_type.</param>
		/// <returns></returns>
		public static PropertySpecType GetPropertySpecType(Int32 id)
		{
			// Only the ids listed below are accepted, and each maps to exactly one spec type. Any
			// other value, including 0 or a negative number, throws with the id in the message.
			switch (id)
			{
				case 1:
				case 2:
				case 10:
				case 11:
				case 12:
				case 13:
				case 14:
					return PropertySpecType.Parcel;
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
				case 9:
				case 15:
				case 16:
				case 17:
				case 18:
				case 19:
					return PropertySpecType.Dpr;
				case 8:
					return PropertySpecType.Mine;
				default:
					throw new ApplicationException(
						string.Format(BELDERIX.IM.CH.AVGBS.Properties.Resources.UnsupportedPropertyType, id.ToString()));
			}
		}
	}
}

/*
 * Resets the Kind of DateTime values to Unspecified before WCF serializes a service's data
 * contracts. SerializationSurrogateAttribute wraps each operation's existing surrogate in a
 * SerializationSurrogate. For DataTable and DataSet it changes the DateTimeMode of their DateTime
 * columns. Every other object goes to DateTimeSurrogateManager, which keeps one
 * DateTimeSurrogateCache<T> per runtime type with reflected property accessors.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using NORDABEX.UMS.SDK.Common.Utils.Extensions;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.CodeDom;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Data;

namespace NORDABEX.UMS.SDK.Common.Wcf.Serialization {
	public class DateTimeSurrogateCache<T> : IDateTimeSurrogateCache {
		/// <summary>
		/// Built once per closed type T. It holds public instance properties that are readable,
		/// writable, not indexers, and whose type can hold a DateTime, such as DateTime or object.
		/// </summary>
		private static ConcurrentBag<DateTimeProperty<T>> _properties
			= new ConcurrentBag<DateTimeProperty<T>>(
				typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
					.Where(p => p.CanRead && p.CanWrite
					&& p.PropertyType.IsAssignableFrom(typeof(DateTime))
					&& p.GetIndexParameters().Any() == false)
					.Select(p => new DateTimeProperty<T> {
						Name = p.Name,
						Getter = p.Getter<T>(),
						Setter = p.Setter<T>()
					}));
		/// <summary>
		/// o must be a T, which the manager ensures by keying caches on o.GetType().
		/// </summary>
		public void SetDateTimeKindUnspecified(object o) {
			SetDateTimeKindUnspecifiedForType((T)o);
		}

		public void SetDateTimeKindUnspecifiedForType(T o) {
			
			foreach (var p in _properties) {
				SetDateTimeKindUnspecified(o, p);
			}
		}

		private void SetDateTimeKindUnspecified(T o, DateTimeProperty<T> p) {
			var val = p.Getter(o);
			// Object-typed properties reach here too, so the is DateTime test skips values of
			// other types.
			if (val != null && val is DateTime) {
				p.Setter(o, DateTime.SpecifyKind((DateTime)val, DateTimeKind.Unspecified));
			}
		}
	}

	internal class DateTimeProperty<T> {


		public string Name {
			get;
			set; }
		public Action<T, object> Setter {
			get; 
			set; }
		public Func<T, object> Getter {
			get; 
			set; }
	}

	public static class DateTimeSurrogateManager {
		static ConcurrentDictionary<Type, IDateTimeSurrogateCache> _cache = new ConcurrentDictionary<Type, IDateTimeSurrogateCache>();
		public static void SetDateTimeKindUnspecified(object o) {
			// o must not be null, since its runtime type selects the cache; each derived type gets
			// its own cache that covers inherited properties.
			var cache = _cache.GetOrAdd(o.GetType(), t => CreatSurrogate(t));
			cache.SetDateTimeKindUnspecified(o);
		}

		private static IDateTimeSurrogateCache CreatSurrogate(Type t) {
			return (IDateTimeSurrogateCache)Activator.CreateInstance(typeof(DateTimeSurrogateCache<>).MakeGenericType(t));
		}
	}
	/// <summary>
	/// Each member delegates to Next; where Next is null or returns null, the members with a
	/// fallback return their input unchanged.
	/// </summary>
	public class SerializationSurrogate : IDataContractSurrogate {
		public IDataContractSurrogate Next {
			get;
			private set;
		}

		public SerializationSurrogate(IDataContractSurrogate next) {
			Next = next;
		}

		public object GetCustomDataToExport(Type clrType, Type dataContractType) {
			return Next?.GetCustomDataToExport(clrType, dataContractType);
		}

		public object GetCustomDataToExport(MemberInfo memberInfo, Type dataContractType) {
			return Next?.GetCustomDataToExport(memberInfo, dataContractType);
		}

		public Type GetDataContractType(Type type) {
			return Next?.GetDataContractType(type) ?? type;
		}

		public object GetDeserializedObject(object obj, Type targetType) {
			return Next?.GetDeserializedObject(obj, targetType)	?? obj;
		}

		public void GetKnownCustomDataTypes(Collection<Type> customDataTypes) {
			Next?.GetKnownCustomDataTypes(customDataTypes);
		}

		public object GetObjectToSerialize(object obj, Type targetType) {
			// Tables and data sets are returned here without reaching Next or the per-type cache,
			// and their tables are changed in place.
			if (obj is DataTable) {
				return GetDataTableToSerialize((DataTable)obj);
			} else if (obj is DataSet) {
				var ds = (DataSet)obj;
				foreach(var dt in ds.Tables.OfType<DataTable>()) {
					GetDataTableToSerialize(dt);
				}
				return ds;
			}
			// Kinds are reset before Next sees the object, so a wrapped surrogate receives the
			// adjusted values.
			DateTimeSurrogateManager.SetDateTimeKindUnspecified(obj);
			return Next?.GetObjectToSerialize(obj, targetType) ?? obj;
		}

		private static object GetDataTableToSerialize(DataTable table) {
			// DataContractSerializer needs a table name to serialize a DataTable, so an unnamed
			// table is given one on the caller's instance.
			if (string.IsNullOrEmpty(table.TableName))
				table.TableName = "Table1";
			if (table.Columns.Count == 0)
				table.Columns.Add("Column1");
			foreach(var c in table.Columns.OfType<DataColumn>().Where(c=>c.DataType == typeof(DateTime))){
				c.DateTimeMode = DataSetDateTime.Unspecified;
			}
			
			return table;
		}

		public Type GetReferencedTypeOnImport(string typeName, string typeNamespace, object customData) {
			return Next?.GetReferencedTypeOnImport(typeName, typeNamespace, customData);
		}

		public CodeTypeDeclaration ProcessImportedType(CodeTypeDeclaration typeDeclaration, CodeCompileUnit compileUnit) {
			return Next?.ProcessImportedType(typeDeclaration, compileUnit) ?? typeDeclaration;
		}
	}

	[AttributeUsage(AttributeTargets.Class|AttributeTargets.Interface, Inherited =true, AllowMultiple =false)]
	public class SerializationSurrogateAttribute : Attribute, IServiceBehavior {
		void IServiceBehavior.AddBindingParameters(ServiceDescription service, ServiceHostBase host, Collection<ServiceEndpoint> endpoints, BindingParameterCollection parameters) {
			
		}

		void IServiceBehavior.ApplyDispatchBehavior(ServiceDescription service, ServiceHostBase host) {
			foreach (var endpoint in host.Description.Endpoints) {
				foreach (var operation in endpoint.Contract.Operations) {
					var dataContractBehavior = operation.Behaviors.Find<DataContractSerializerOperationBehavior>()
						as DataContractSerializerOperationBehavior;
					if (dataContractBehavior != null) {
						// The previous surrogate becomes Next, so it still runs after this one;
						// only the service dispatch side is wrapped.
						dataContractBehavior.DataContractSurrogate = new SerializationSurrogate(dataContractBehavior.DataContractSurrogate);
					}
				}
			}
		}

		void IServiceBehavior.Validate(ServiceDescription service, ServiceHostBase host) {
		}
	}
}

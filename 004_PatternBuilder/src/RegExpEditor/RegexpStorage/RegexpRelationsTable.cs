using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using PatternBuilder.Storage.MsSqlStorage;

namespace PatternBuilder.RegExpEditor.RegexpStorage
{
	/// <summary>
	/// Коллекция элементов, через которые будет взаимодействие LAIR с файловой системой.
	/// </summary>
	public class RegexpRelationsTable : IEnumerable<RegexpRelation>, IRegexpStorageTable
	{
		private List<RegexpRelation> _items;

		public RegexpRelationsTable()
		{
			_items = new List<RegexpRelation>();
		}

		/// <summary>
		/// Добавленные элементы.
		/// </summary>
		public List<RegexpRelation> Items
		{
			get
			{
				return _items;
			}
		}

		/// <summary>
		/// Неприватный индексатор, для свободного доступа к коллекции.
		/// </summary>
		/// <param name="i">Индекс элемента в коллекции.</param>
		/// <returns>Объект, в случае успешного доступа по индексу.</returns>
		public RegexpRelation this[int i]
		{
			get
			{
				return _items[i];
			}
		}

		#region IRegexpStorageTable Members

		/// <summary>
		/// Создает таблицу данных для коллекции <see cref="RegexpRelationsTable" />.
		/// </summary>
		/// <returns>Таблица данных.</returns>
		public DataTable CreateTable()
		{
			// The table is named after RegexpsTable, not this class, so both storage tables
			// produce DataTables with the same name.
			DataTable res = new DataTable(typeof(RegexpsTable).Name);

			res.Columns.AddRange(new DataColumn[]{
                new DataColumn(u.ii(-1177691444), typeof(Guid), string.Empty, MappingType.Element),
                new DataColumn(u.ii(-1177691451), typeof(Guid), string.Empty, MappingType.Element),
                new DataColumn(u.ii(-1177691433), typeof(Guid), string.Empty, MappingType.Element),
                new DataColumn(u.ii(-1177691418), typeof(int), string.Empty, MappingType.Element),
                new DataColumn(u.ii(-1177691397), typeof(int), string.Empty, MappingType.Element),
                new DataColumn(u.ii(-1177691636), typeof(string), string.Empty, MappingType.Element)
            });

			return res;
		}

		/// <summary>
		/// Метод, выполняющий заполнение коллекции <see cref="RegexpRelationsTable" /> из таблицы данных.
		/// </summary>
		/// <param name="dataTable">Таблица данных.</param>
		public void FromTable(DataTable dataTable)
		{
			_items.Clear();
			// The Guid and int columns are cast directly, so a DBNull in any of them throws
			// InvalidCastException. Only the child, parent and options columns may be empty, and
			// they become null.
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				DataRow row = dataTable.Rows[i];

				var item = new RegexpRelation
				{
					Id = (Guid)row[u.ii(-1177691444)],
					ChildId = row[u.ii(-1177691451)] != DBNull.Value ? (Guid?)row[u.ii(-1177691451)] : null,
					ParentId = row[u.ii(-1177691433)] != DBNull.Value ? (Guid?)row[u.ii(-1177691433)] : null,
					IndexX = (int)row[u.ii(-1177691418)],
					IndexY = (int)row[u.ii(-1177691397)],
					Options = row[u.ii(-1177691636)] != DBNull.Value ? (string)row[u.ii(-1177691636)] : null
				};

				_items.Add(item);
			}
		}

		/// <summary>
		/// Метод, выпонляющий загрузку предопредеголнных значений.
		/// </summary>
		public void LoadPredefinedValues()
		{
			var predefinedRelations = new List<RegexpRelation>();

			// If the file is missing, or its root element is not one the serializer accepts,
			// nothing is added. The loaded relations are appended to the current items without
			// clearing them first.
			string filePath = Path.Combine(DMEnvironment.This.ApplicationPath, u.ii(-1177691618));
			if (File.Exists(filePath))
			{
				XmlSerializer serializer = new XmlSerializer(typeof(List<RegexpRelation>));
				using (XmlTextReader reader = new XmlTextReader(filePath))
				{
					// With no resolver, the reader does not fetch external DTDs or entities named in
					// the file.
					reader.XmlResolver = null;
					if (serializer.CanDeserialize(reader))
					{
						predefinedRelations = (List<RegexpRelation>)serializer.Deserialize(reader);
					}
				}
			}

			Items.AddRange(predefinedRelations);
		}

		/// <summary>
		/// Метод, выполняющий заполнение таблицы данных значениями коллекции.
		/// </summary>
		/// <returns>Таблица данных.</returns>
		public DataTable ToTable()
		{
			DataTable res = CreateTable();

			foreach (var curr in _items)
			{
				var row = res.NewRow();
				row[u.ii(-1177691444)] = curr.Id;
				// Null values are written as DBNull, so FromTable reads them back as null.
				row[u.ii(-1177691451)] = curr.ChildId ?? (object)DBNull.Value;
				row[u.ii(-1177691433)] = curr.ParentId ?? (object)DBNull.Value;
				row[u.ii(-1177691418)] = curr.IndexX;
				row[u.ii(-1177691397)] = curr.IndexY;
				row[u.ii(-1177691636)] = curr.Options ?? (object)DBNull.Value;

				res.Rows.Add(row);
			}

			return res;
		}

		#endregion

		#region IEnumerable<RegexpRelation> Members

		/// <summary>
		/// Реализация редактируемого перечислителя.
		/// </summary>
		/// <returns>Перечислитель.</returns>
		public IEnumerator<RegexpRelation> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		/// <summary>
		/// Нередактируемая версия перечислителя.
		/// </summary>
		/// <returns>Перечислитель.</returns>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion

		/// <summary>
		/// Метод выполняющий заполнение коллекции из Xml.
		/// </summary>
		/// <param name="xml">Xml строка.</param>
		public void FromXml(string xml)
		{
			// Existing items are always dropped, even when the XML is not recognized and the
			// collection ends up empty.
			_items.Clear();

			var predefinedRelations = new List<RegexpRelation>();

			var serializer = new XmlSerializer(typeof(List<RegexpRelation>));
			using (var reader = new StringReader(xml))
			{
				using (var xmlReader = new XmlTextReader(reader))
				{
					xmlReader.XmlResolver = null;
					// CanDeserialize only checks the root element. A document with a matching root
					// but a bad body still throws from Deserialize.
					if (serializer.CanDeserialize(xmlReader))
					{
						predefinedRelations = (List<RegexpRelation>)serializer.Deserialize(xmlReader);
					}
				}
			}

			_items.AddRange(predefinedRelations);
		}

		/// <summary>
		/// Метод, выполняющий конвертацию коллекции в Xml.
		/// </summary>
		/// <returns>Возвращает XML строку.</returns>
		public string ToXml()
		{
			var stringBuilder = new System.Text.StringBuilder();
			var serializer = new XmlSerializer(typeof(List<RegexpRelation>));

			using (var writer = new StringWriter(stringBuilder))
			{
				// Serializes the live list, so the XML has the same element shape that FromXml and
				// LoadPredefinedValues expect.
				serializer.Serialize(writer, _items);
			}

			return stringBuilder.ToString();
		}
	}
}

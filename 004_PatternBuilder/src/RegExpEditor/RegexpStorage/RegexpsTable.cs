using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using PatternBuilder.Storage.MsSqlStorage;

namespace PatternBuilder.RegExpEditor.RegexpStorage
{
	/// <summary>
	/// Коллекция элементов, через которые будет взаимодействие LAIR с файловой системой.
	/// </summary>
	public class RegexpsTable : IEnumerable<Regexp>, IRegexpStorageTable
	{
		/// <summary>
		/// Коллекция объектов типа <see cref="Regexp" />.
		/// </summary>
		private List<Regexp> _items;

		public RegexpsTable()
		{
			_items = new List<Regexp>();
		}

		/// <summary>
		/// Коллекция элементо типа <see cref="Regexp" />.
		/// </summary>
		public List<Regexp> Items
		{
			get
			{
				return _items;
			}
		}

		/// <summary>
		/// Обеспечивает неприватный доступ к колекции введенных объектов.
		/// </summary>
		/// <param name="i">Индекс элемента в коллекции.</param>
		/// <returns>Объект типа <see cref="Regexp" /> если объект найден по индексу в KEY-VALUE коллекции.</returns>
		public Regexp this[int i]
		{
			get
			{
				return _items[i];
			}
		}

		/// <summary>
		/// Marks patterns loaded from the built-in file, so they can be told apart from ones that
		/// came from a table or XML.
		/// </summary>
		private void SetFlagIsPredefined(List<Regexp> regexps)
		{
			foreach (Regexp regexp in regexps)
			{
				regexp.IsPredefined = true;
			}
		}

		#region IRegexpStorageTable Members

		/// <summary>
		/// Создает таблицу данных для коллекции <see cref="RegexpsTable" />.
		/// </summary>
		/// <returns>Таблица данных.</returns>
		public DataTable CreateTable()
		{
			DataTable res = new DataTable(typeof(RegexpsTable).Name);

			res.Columns.AddRange(new DataColumn[]{
                new DataColumn(u.ii(-1177691444), typeof(Guid), string.Empty, MappingType.Element),
                new DataColumn(u.ii(-1177691588), typeof(string), string.Empty, MappingType.Element),
                new DataColumn(u.ii(-1177691571), typeof(string), string.Empty, MappingType.Element),
                new DataColumn(u.ii(-1177691560), typeof(string), string.Empty, MappingType.Element),
                new DataColumn(u.ii(-1177691545), typeof(bool), string.Empty, MappingType.Element),
                new DataColumn(u.ii(-1177684749), typeof(string), string.Empty, MappingType.Element),
                new DataColumn(u.ii(-1177691530), typeof(string), string.Empty, MappingType.Element),
                new DataColumn(u.ii(-1177688791), typeof(string), string.Empty, MappingType.Element)
            });

			return res;
		}

		/// <summary>
		/// Метод, выполняющий заполнение коллекции <see cref="RegexpsTable" /> из таблицы данных.
		/// </summary>
		/// <param name="dataTable">Таблица данных.</param>
		public void FromTable(DataTable dataTable)
		{
			// ShowInUi is cast to bool without a DBNull check, like Id. A null in either column
			// throws. The string columns map DBNull to null.
			_items.Clear();
			for (int i = 0; i < dataTable.Rows.Count; i++)
			{
				DataRow row = dataTable.Rows[i];

				_items.Add(new Regexp
				{
					Id = (Guid)row[u.ii(-1177691444)],
					Expression = row[u.ii(-1177691588)] != DBNull.Value ? (string)row[u.ii(-1177691588)] : null,
					MatchExample = row[u.ii(-1177691571)] != DBNull.Value ? (string)row[u.ii(-1177691571)] : null,
					CategoryName = row[u.ii(-1177691560)] != DBNull.Value ? (string)row[u.ii(-1177691560)] : null,
					ShowInUi = (bool)row[u.ii(-1177691545)],
					Name = row[u.ii(-1177684749)] != DBNull.Value ? (string)row[u.ii(-1177684749)] : null,
					Description = row[u.ii(-1177691530)] != DBNull.Value ? (string)row[u.ii(-1177691530)] : null,
					Alias = row[u.ii(-1177688791)] != DBNull.Value ? (string)row[u.ii(-1177688791)] : null
				});
			}
		}

		/// <summary>
		/// Метод, выпонляющий загрузку предопредеголнных значений.
		/// </summary>
		public void LoadPredefinedValues()
		{
			var predefinedRegexps = new List<Regexp>();

			// A missing or unrecognized file adds nothing. Loaded patterns are appended to the
			// existing items, not used to replace them.
			string filePath = Path.Combine(DMEnvironment.This.ApplicationPath, u.ii(-1177691260));
			if (File.Exists(filePath))
			{
				XmlSerializer serializer = new XmlSerializer(typeof(List<Regexp>));
				using (XmlTextReader reader = new XmlTextReader(filePath))
				{
					reader.XmlResolver = null;
					if (serializer.CanDeserialize(reader))
					{
						predefinedRegexps = (List<Regexp>)serializer.Deserialize(reader);
					}
				}
			}
			// The flag is set before the patterns join Items, so every appended built-in pattern
			// carries it.
			SetFlagIsPredefined(predefinedRegexps);

			Items.AddRange(predefinedRegexps);
		}

		/// <summary>
		/// Метод, выполняющий заполнение таблицы данных значениями коллекции.
		/// </summary>
		/// <returns>Таблица данных.</returns>
		public DataTable ToTable()
		{
			DataTable res = CreateTable();

			foreach (Regexp curr in _items)
			{
				var row = res.NewRow();
				row[u.ii(-1177691444)] = curr.Id;
				row[u.ii(-1177691588)] = curr.Expression ?? (object)DBNull.Value;
				row[u.ii(-1177691571)] = curr.MatchExample ?? (object)DBNull.Value;
				row[u.ii(-1177691560)] = curr.CategoryName ?? (object)DBNull.Value;
				row[u.ii(-1177691545)] = curr.ShowInUi;
				row[u.ii(-1177684749)] = curr.Name ?? (object)DBNull.Value;
				row[u.ii(-1177691530)] = curr.Description ?? (object)DBNull.Value;
				row[u.ii(-1177688791)] = curr.Alias ?? (object)DBNull.Value;

				res.Rows.Add(row);
			}

			return res;
		}

		#endregion

		#region IEnumerable<Regexp> Members

		/// <summary>
		/// Реализация редактируемого перечислителя.
		/// </summary>
		/// <returns>Перечислитель.</returns>
		public IEnumerator<Regexp> GetEnumerator()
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
			_items.Clear();

			var predefinedRegexps = new List<Regexp>();

			var serializer = new XmlSerializer(typeof(List<Regexp>));
			using (var reader = new StringReader(xml))
			{
				using (var xmlReader = new XmlTextReader(reader))
				{
					xmlReader.XmlResolver = null;
					if (serializer.CanDeserialize(xmlReader))
					{
						predefinedRegexps = (List<Regexp>)serializer.Deserialize(xmlReader);
					}
				}
			}

			_items.AddRange(predefinedRegexps);
		}

		/// <summary>
		/// Update existing standard patterns dataset with new Alias and Mouseover values
		/// </summary>
		/// <param name="xml">New standard patterns dataset</param>
		public void UpdateRegexpAliasesAndMouseoversForStandardPatterns(string xml)
		{
			var newStandartPatterns = new RegexpsTable();
			newStandartPatterns.FromXml(xml);

			// update Alias and Mouseover of the standard patterns
			foreach (var newPattern in newStandartPatterns.Items)
			{
				// Patterns are matched by Id. Patterns in the new set with no existing Id are
				// ignored and never added. Only Alias and MouseOver are copied.
				var item = Items.FirstOrDefault(x => x.Id == newPattern.Id);

				if (item != null)
				{
					item.Alias = newPattern.Alias;
					item.MouseOver = newPattern.MouseOver;
				}
			}

			// Only the first item whose Expression matches, ignoring case, is replaced. The others
			// stay unchanged.
			var item2 = Items.FirstOrDefault(x => u.ii(-1177691612).Equals(x.Expression, StringComparison.OrdinalIgnoreCase));

			if (item2 != null)
			{
				item2.Expression = u.ii(-1177691000);
			}
		}

		/// <summary>
		/// Update items table with standard alias values
		/// </summary>
		public void UpdateEmptyAliases()
		{
			// An empty alias takes the Name if there is one. Otherwise both alias and name get the
			// first generated value that no item already uses.
			for (int count = 0; count < Items.Count; count++)
			{
				var re = Items[count];

				if (String.IsNullOrEmpty(re.Alias))
				{
					if (!String.IsNullOrEmpty(re.Name))
					{
						re.Alias = re.Name;
					}
					else
					{
						// Example: if the values for 1 and 2 are taken, the loop tries 1, 2, 3 and
						// stops at 3, leaving num at 4.
						int num = 1;
						bool flag = true;
						string format = u.ii(-1177691007);
						string alias = string.Empty;
						while (flag)
						{
							alias = string.Format(format, num);
							// The check covers all items, including ones later in the list that
							// still have empty aliases. Those get their own values on later
							// iterations.
							flag = Items.Any(z => z.Alias == alias);
							num++;
						}
						re.Alias = alias;
						re.Name = alias;
					}
				}
			}
		}

		/// <summary>
		/// Метод, выполняющий конвертацию коллекции в Xml.
		/// </summary>
		/// <returns>Возвращает XML строку.</returns>
		public string ToXml()
		{
			var stringBuilder = new System.Text.StringBuilder();
			var serializer = new XmlSerializer(typeof(List<Regexp>));

			using (var writer = new StringWriter(stringBuilder))
			{
				serializer.Serialize(writer, _items);
			}

			return stringBuilder.ToString();
		}
	}
}

using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
namespace PatternBuilder.Core.SearchOrder
{
    /// <summary>
    /// Список объектов данных, содержащих информацию об одной позиции.
    /// Кроме объекта данных, содержит информацию на какой позиции стоят Orders и 
    /// обеспечивает автоматический пересчет индексов при добавлении в список и 
    /// изменении порядка
    /// </summary>
    public class RawDataParts : IEnumerable<RawDataPart>
    {
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public RawDataParts()
        {
            // pendingOldOrder = -1 and lastMovedPart = null together mean no move is in progress.
            items = new List<RawDataPart>();
            lastMovedPart = null;
            pendingOldOrder = -1;
        }

        /// <summary>
        /// Инициализирует список с данными из xml-строки
        /// </summary>
        /// <param name="xml">Xml-строка с данными</param>
        public RawDataParts(string xml)
        {
            items = new List<RawDataPart>();
            lastMovedPart = null;
            pendingOldOrder = -1;

            // A null or empty string leaves the list empty; LoadXml would throw on empty text.
            if (xml != null && xml != string.Empty)
            {
                GetFromXmlString(xml);
            }
        }


        private List<RawDataPart> items;

        private RawDataPart lastMovedPart;

        /// <summary>
        /// Holds the Order a part had before its current change, captured in ItemOnOrderChanging;
        /// -1 means none is pending.
        /// </summary>
        private int pendingOldOrder;

        /// <summary>
        /// Делает поиск свободной позиции и определение свободной позиции для добавляемого элемента
        /// </summary>
        /// <param name="rawDataPart">Объект данных</param>
        public void Add(RawDataPart rawDataPart)
        {
            int orderFree = -1;

            // Order 0 means not placed and is never counted as taken, so any number of parts may
            // share 0.
            if (items.Where(part => part.Order != 0).Select(part => part.Order).Contains(rawDataPart.Order))
            {
                int[] usedOrders = items
                    .Where(part => part.Order != 0)
                    .Select(part => part.Order)
                    .OrderBy(order => order)
                    .ToArray();

                // Ищем первую свободную позицию
                int order = 0; // номер свободной позиции
                // Finds the first gap after 0. Used {1,2,4} gives 3; used {1,2,3} has no gap, so
                // the next line gives 4.
                for (int i = 0; i < usedOrders.Length; i++) // цикл по занятым позициям
                {
                    if (usedOrders[i] - order > 1)
                    {
                        orderFree = order + 1;
                        break;
                    }
                    order++;
                }

                // Свободная позиция не найдена
                if (orderFree < 0)
                {
                    orderFree = order + 1;
                }
            }
            else
            {
                orderFree = rawDataPart.Order;
            }

            // The argument itself is not stored; only its Weight and Name are copied into a new
            // part, so later changes to the caller's object are not tracked.
            var newItem = new RawDataPart(orderFree, rawDataPart.Weight, rawDataPart.Name);
            items.Add(newItem);
            // Handlers are attached only after this, so the gap fix on the new part never reaches
            // this list's handlers.
            AdjustOrdersAfterFreeing();
            // Добавляем обработчики изменений порядка
            newItem.OrderChanging += ItemOnOrderChanging;
            newItem.OrderChanged += ItemOnOrderChanged;
            // Добавляем обработчик включения использования
            newItem.UseEnabling += ItemOnUseEnabling;
        }

        /// <summary>
        /// Корректирует значения Order, устраняя пропуски между соседними позициями
        /// </summary>
        private void AdjustOrdersAfterFreeing()
        {
            // Gaps are measured on values already shifted in this pass: {1,4,7} becomes {1,2,5},
            // then {1,2,3}. Zeros count as well, so {0,3} becomes {0,1}.
            var sortedParts = items.OrderBy(part => part.Order).ToArray();
            for (int index = 0; index < sortedParts.Length - 1; index++)
            {
                int gap = sortedParts[index + 1].Order - sortedParts[index].Order;
                if (gap > 1)
                {
                    for (int next = index + 1; next < sortedParts.Length; next++)
                    {
                        sortedParts[next].Order -= gap - 1;
                    }
                }
            }
        }

        /// <summary>
        /// Получает данные из Xml-строки
        /// </summary>
        /// <param name="xmlString">Строка с данными</param>
        /// <returns>Признак, удалось ли полностью десериализовать объект (если в строке были некорректные значения,
        /// то часть объектов могла не получиться)</returns>
        public bool GetFromXmlString(string xmlString)
        {
            var returnValue = true;
            var doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched.
            doc.XmlResolver = null;
            // LoadXml throws on malformed text before items are cleared, so a failed load keeps
            // the current list.
            doc.LoadXml(xmlString);
            items.Clear();
            lastMovedPart = null;
            pendingOldOrder = -1;
            foreach (XmlNode node in doc.SelectNodes("/XRegexp/Item"))
            {
                // A missing Name attribute or Order/Weight element throws NullReferenceException
                // instead of counting as a failed parse.
                var name = node.Attributes["Name"].InnerText;
                var order = 0;
                // Every item is parsed; a failed parse loads that value as 0 and makes the result
                // false.
                returnValue = int.TryParse(node["Order"].InnerText, out order) && returnValue;
                var weight = 0.0;
                // Parsing uses the current culture, as the "f1" write does, so files move between
                // machines only if they share a decimal separator.
                returnValue = double.TryParse(node["Weight"].InnerText, out weight) && returnValue;
                // Loaded items bypass Add, so duplicate or gapped orders are kept as stored.
                var newItem = new RawDataPart(order, weight, name);
                newItem.OrderChanging += ItemOnOrderChanging;
                newItem.OrderChanged += ItemOnOrderChanged;
                newItem.UseEnabling += ItemOnUseEnabling;
                items.Add(newItem);
            }

            return returnValue;
        }

        /// <summary>
        /// Возвращает xml-строку с данными
        /// </summary>
        public string CreateXmlString()
        {
            var doc = new XmlDocument();
            XmlNode decl = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            doc.AppendChild(decl);
            XmlNode root = doc.CreateElement("XRegexp");
            doc.AppendChild(root);
            foreach (var it in items)
            {
                XmlNode itemNode = doc.CreateElement("Item");
                var attr = doc.CreateAttribute("Name");
                attr.Value = it.Name;
                itemNode.Attributes.Append(attr);
                var orderNode = doc.CreateElement("Order");
                itemNode.AppendChild(orderNode);
                orderNode.AppendChild(doc.CreateTextNode(it.Order.ToString()));
                var weightNode = doc.CreateElement("Weight");
                itemNode.AppendChild(weightNode);
                // One decimal place only: a weight of 1.26 is saved as 1.3.
                weightNode.AppendChild(doc.CreateTextNode(it.Weight.ToString("f1")));
                root.AppendChild(itemNode);
            }

            using (var stringWriter = new StringWriter())
            using (var xmlTextWriter = XmlWriter.Create(stringWriter))
            {
                doc.WriteTo(xmlTextWriter);
                // XmlWriter buffers its output, so it must be flushed before the builder is read.
                xmlTextWriter.Flush();
                return stringWriter.GetStringBuilder().ToString();
            }
        }

        /// <summary>
        /// Поиск объекта данных по его имени
        /// </summary>
        /// <param name="name">Имя объекта данных</param>
        public RawDataPart this[string name]
        {
            get => items.FirstOrDefault(data => data.Name == name);
            // The setter only adds when no part has this name, and it adds the value under the
            // value's own Name. An existing part is left unchanged.
            set
            {
                var oldItem = items.FirstOrDefault(dataItem => dataItem.Name == name);
                if (oldItem == null)
                {
                    Add(value);
                }
            }
        }

        /// <summary>
        /// Список данных
        /// </summary>
        public List<RawDataPart> Data => items;

        #region Реализация IEnumerable

        /// <summary>
        /// Enumerates the live list, so adding parts during a foreach throws
        /// InvalidOperationException.
        /// </summary>
        IEnumerator<RawDataPart> IEnumerable<RawDataPart>.GetEnumerator()
        {
            return items.GetEnumerator();
        }

        /// <summary>
        /// Возвращает перечислитель для элементов контейнера (со списком частиц подсчета рейтинга)
        /// </summary>
        /// <returns>Перечислитель для элементов контейнера</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }

        #endregion

        #region События

        /// <summary>
        /// Перед изменением порядка точки (проверка допустимости значения).
        /// </summary>
        /// <param name="sender">Объект, генерирующий сообщение</param>
        /// <param name="e">Аргумент, содержащий данные</param>
        private void ItemOnOrderChanging(object sender, OrderChangeEventArgs e)
        {
            // Records the part and its old order so that ItemOnOrderChanged knows which range to
            // shift.
            lastMovedPart = sender as RawDataPart;
            pendingOldOrder = e.Order;

            //проверка нового значения и корректирокка при выходе за границы
            if (e.NewOrder > items.Count) // Нельзя задавать порядок больше чем размер списка
            {
                e.NewOrder = items.Count(); // Делаем присваивание максимально возможного значения
            }

            if (e.NewOrder < 0) // Порядок\позиция не могут быть меньше 0
            {
                e.NewOrder = 0; // Делаем присваивание мимнимально возможного значения
            }
        }

        /// <summary>
        /// Сдвигает в списке значения Order, стоящие на позициях, находящихся в указанном диапазоне, вверх или вниз
        /// </summary>
        /// <param name="sender">Объект, генерирующий сообщение</param>
        /// <param name="e">Аргумент, содержащий данные</param>
        private void ItemOnOrderChanged(object sender, OrderChangeEventArgs e)
        {
            // Here e.Order is treated as the value just set, not the old one.
            var newOrder = e.Order;
            // Moving a part to 0 unplaces it; the only remaining work is closing the gap it left.
            if (newOrder == 0)
            {
                AdjustOrdersAfterFreeing();
                return;
            }

            if (newOrder < 0)
            {
                newOrder = 0;
            }

            if (newOrder > items.Count)
            {
                newOrder = items.Count;
            }

            if (pendingOldOrder < 0 || lastMovedPart == null) // неизвестно что менять
            {
                return;
            }

            // A part that was unplaced goes after the highest order, capped at Count. With orders
            // {1,2,0} it gets 3, not the requested value.
            if (pendingOldOrder == 0) // если точка убирается вместо присваивания order=0
            {
                var newFreeOrder = items.Max(part => part.Order) + 1;
                if (newFreeOrder > items.Count)
                {
                    newFreeOrder = items.Count;
                }

                lastMovedPart.OrderChanged -= ItemOnOrderChanged;
                lastMovedPart.OrderChanging -= ItemOnOrderChanging;
                lastMovedPart.Order = newFreeOrder;
                lastMovedPart.OrderChanged += ItemOnOrderChanged;
                lastMovedPart.OrderChanging += ItemOnOrderChanging;
                return;
            }

            // Moving from 2 to 4 lowers the parts at 3 and 4 by one; moving from 4 to 2 raises the
            // parts at 2 and 3.
            foreach (RawDataPart dataItem in items) // перебор всех точек
            {
                if (dataItem.Order > 0 && dataItem != lastMovedPart) // не будем учитывать позиции точек = 0
                {
                    // Detached during the shift so that these assignments don't start nested
                    // shifts.
                    dataItem.OrderChanged -= ItemOnOrderChanged;
                    dataItem.OrderChanging -= ItemOnOrderChanging;
                    if (newOrder > pendingOldOrder)
                    {
                        if (dataItem.Order <= newOrder && dataItem.Order > pendingOldOrder)
                        {
                            dataItem.Order -= 1;
                        }
                    }
                    else if (newOrder < pendingOldOrder)
                    {
                        if (dataItem.Order >= newOrder && dataItem.Order < pendingOldOrder)
                        {
                            dataItem.Order += 1;
                        }
                    }

                    dataItem.OrderChanged += ItemOnOrderChanged;
                    dataItem.OrderChanging += ItemOnOrderChanging;
                }
            }

            // Marks the move as finished, so a stray OrderChanged does nothing.
            pendingOldOrder = -1;
        }

        /// <summary>
        /// Перемещает элемент, у которого только что поменялось значение свойства UseEnabled,
        /// в конец списка
        /// </summary>
        /// <param name="sender">Объект, инициирующий событие. Отправитель события.</param>
        /// <param name="e">Event arguments.</param>
        private void ItemOnUseEnabling(object sender, System.EventArgs e)
        {
            var item = sender as RawDataPart;
            if (item != null)
            {
                // Puts the part last: with orders {1,2,3,0}, max + 1 = 4.
                var newOrder = items.Max(part => part.Order) + 1;
                if (newOrder > items.Count)
                {
                    newOrder = items.Count;
                }

                // Detached so that this assignment doesn't shift the other parts; UseEnabling
                // stays attached.
                item.OrderChanged -= ItemOnOrderChanged;
                item.OrderChanging -= ItemOnOrderChanging;
                item.Order = newOrder;
                item.OrderChanged += ItemOnOrderChanged;
                item.OrderChanging += ItemOnOrderChanging;
            }
        }

        #endregion
    }
}

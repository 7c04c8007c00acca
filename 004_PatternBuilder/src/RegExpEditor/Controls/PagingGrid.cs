using System;
using System.Collections.Generic;
using System.Linq;

using VelviNex.Common.UI.Controls;
using DevExpress.XtraGrid.Views.Grid;
using PatternBuilder.Core.Utils.Attributes;
using PatternBuilder.Core.Utils.Attributes.Sorting;
using PatternBuilder.Utils;

namespace PatternBuilder.RegExpEditor.Controls
{
	/// <summary>
	/// Компонент для отображения данных, имеющих страницы.
	/// </summary>
	public partial class PagingGrid : BaseUserControl
	{
		/// <summary>
		/// Общее количество страниц в компоненте.
		/// </summary>
		private int totalPages;

		/// <summary>
		/// Номер текущей страницы.
		/// </summary>
		private int currentPage = 1;

		/// <summary>
		/// Переменная, которая показывает, нужно ли игнорировать выполнение событий связанных с изменением
		/// страниц или строил фильтров.
		/// </summary>
		private int ignoreEventsOfPages;

		/// <summary>
		/// Переменная, которая показывает, нужно ли игнорировать выполнение событий связанных с сортировкой.
		/// </summary>
		private int ignoreSortingEvents;

		/// <summary>
		/// Конструктор класса.
		/// </summary>
		public PagingGrid()
		{
		}

		/// <summary>
		/// Получает количество отображаемых на отдной страниц записей.
		/// </summary>
		protected virtual int RecordsPerPage
		{
			get
			{
				return 20;
			}
		}

		#region Вспомогательные методы для блокировки событий.

		/// <summary>
		/// Метод, позволяющий определить, нужно ли игнорировать события переключения страниц.
		/// </summary>
		/// <returns>Если нужно, то <c>true</c>.</returns>
		private bool IgnorePagingEvents()
		{
			return ignoreEventsOfPages > 0;
		}

		/// <summary>
		/// Метод, позволяющий определить, нужно ли игнорировать события сортироки.
		/// </summary>
		/// <returns>Если нужно, то <c>true</c>.</returns>
		private bool IgnoreSortingEvents()
		{
			return ignoreSortingEvents > 0;
		}
		#endregion

		/// <summary>
		/// Общее количество страниц.
		/// </summary>
		private int TotalPages
		{
			get { return totalPages; }
			set
			{
				totalPages = value;

				SetViewTotalPages(totalPages);
			}
		}

		/// <summary>
		/// Признак, указывающий, является ли данная страница первой.
		/// </summary>
		public bool IsFirstPage
		{
			get { return currentPage == 1; }
		}

		/// <summary>
		/// Признак, указывающий, является ли данная страница последней.
		/// </summary>
		public bool IsLastPage
		{
			get { return currentPage == TotalPages; }
		}

		/// <summary>
		/// Выполняет смену текущей страницы с учетом допустимых границ.
		/// </summary>
		/// <param name="value">Номер страницы.</param>
		private void SetPage(int value)
		{
			if (value == currentPage)
			{
				return;
			}

			// The upper bound is checked first. When TotalPages is 0, the current page is
			// still kept at 1, not 0.
			if (value >= TotalPages)
			{
				currentPage = Math.Max(TotalPages, 1);
			}
			else if (value < 1)
			{
				currentPage = 1;
			}
			else
			{
				currentPage = value;
			}

			// The counter is raised while the view is updated, so a page-change event that the
			// view fires back comes to ChangeCurrPage or ColumnFilterChanged and returns early.
			IncreaseIgnorePagingEvents();

			try
			{
				SetViewCurrentPage(currentPage);
			}
			finally
			{
				DecreaseIgnorePagingEvents();
			}
		}

		/// <summary>
		/// Выполняет заполнение атрибутов списка.
		/// </summary>
		/// <param name="grid">Грид, из которого беруться данные.</param>
		/// <returns>Атрибуты списка.</returns>
		private ListAttributes FillListAttributes(GridView grid)
		{
			// Rows are requested by offset. For example, page 3 with 20 rows per page gives
			// FirstRowNum 40 and RowCount 20.
			ListAttributes options = new ListAttributes
									 {
										 Paging =
										 {
											 FirstRowNum = (currentPage - 1) * RecordsPerPage, 
											 RowCount = RecordsPerPage
										 }
									 };

			// The sort fields keep the order of the grid's sorted columns, so the first sorted
			// column is the primary key.
			IEnumerable<SortField> sortFields = grid.SortedColumns.Select(x => new SortField(x.FieldName, x.SortOrder));

			options.SortExpression.Fields.AddRange(sortFields);

			return options;
		}

		/// <summary>
		/// Увеличивает счетчик количества раз блокирування события переключения страниц.
		/// </summary>
		private void IncreaseIgnorePagingEvents()
		{
			ignoreEventsOfPages++;
		}

		/// <summary>
		/// Уменьшает счетчик количества раз блокирування события переключения страниц.
		/// </summary>
		private void DecreaseIgnorePagingEvents()
		{
			// The counter stops at zero, so an extra decrease cannot make it negative and block
			// later increases.
			ignoreEventsOfPages = ignoreEventsOfPages > 0 ? ignoreEventsOfPages - 1 : 0;
		}

		/// <summary>
		/// Увеличивает счетчик количества раз блокирування события сортировки.
		/// </summary>
		private void IncreaseIgnoreSortingEvent()
		{
			ignoreSortingEvents++;
		}

		/// <summary>
		/// Уменьшает счетчик количества раз блокирування события сортировки.
		/// </summary>
		private void DecreaseIgnoreSortingEvent()
		{
			ignoreSortingEvents = ignoreSortingEvents > 0 ? ignoreSortingEvents - 1 : 0;
		}

		/// <summary>
		/// Выполняет наложение фильтров на <c>view</c>.
		/// </summary>
		/// <param name="mainView">Грид, из которого беруться данные.</param>
		/// <param name="listAttributes">Аттрибуты зполняемых фильтров.</param>
		/// <param name="coloredFields">Можно не заполнять.</param>
		/// <param name="fields">Поля входящего запроса.</param>
		public void ApplyFilters(GridView mainView, ListAttributes listAttributes, List<string> coloredFields,
			Dictionary<FieldType, List<string>> fields)
		{
			DevExpressGridHelper.ApplyFilters(mainView, listAttributes, coloredFields, fields);
		}

		/// <summary>
		/// Выполняет установку общего количества страниц.
		/// </summary>
		/// <param name="count">Количество страниц.</param>
		public void SetTotalPages(double count)
		{
			// The record count is turned into pages. For example, 41 records at 20 per page gives
			// 2.05, which rounds up to 3. A count of 0 gives 0 pages.
			TotalPages = (int)Math.Ceiling(count / RecordsPerPage);

			// A current page past the new total is pulled back to the last page. A single page
			// always forces page 1.
			if (currentPage > TotalPages || TotalPages == 1)
			{
				SetPage(TotalPages);
			}
		}

		/// <summary>
		/// Задает страницу, отображаемую в компоненте, на которой часто редактируется номер отображаемой страницы.
		/// </summary>
		/// <param name="value">Номер страницы.</param>
		public virtual void SetViewCurrentPage(int value)
		{
			; // NOOP.
		}

		/// <summary>
		/// Задает количество страниц, отображаемых в компоненте, на котором часто редактируется
		/// количество отображаемых страниц.
		/// </summary>
		/// <param name="value">Количество страниц.</param>
		public virtual void SetViewTotalPages(int value)
		{
			; // NOOP.
		}

		/// <summary>
		/// Заполнение грида атрибутами списка.
		/// </summary>
		/// <param name="listAttributes">Атрибуты списка.</param>
		public virtual void FillGrid(ListAttributes listAttributes)
		{
			; // NOOP.
		}

		/// <summary>
		/// Выполнение заполнения грида.
		/// </summary>
		/// <param name="mainView">Грид, из которого беруться данные.</param>
		/// <param name="fields">Поля входящего запроса.</param>
		public void FillGrid(GridView mainView, Dictionary<FieldType, List<string>> fields)
		{
			try
			{
				// Both counters are raised inside the try, and the finally lowers them in reverse
				// order. Events fired while the grid fills are ignored, and an exception still
				// leaves the counters balanced.
				IncreaseIgnorePagingEvents();
				IncreaseIgnoreSortingEvent();

				ListAttributes options = FillListAttributes(mainView);
				ApplyFilters(mainView, options, null, fields);

				FillGrid(options);
			}
			finally
			{
				DecreaseIgnoreSortingEvent();
				DecreaseIgnorePagingEvents();
			}
		}

		/// <summary>
		/// Выполняет задание первой страницы.
		/// </summary>
		public void SetFirstPage()
		{
			SetPage(1);
		}

		/// <summary>
		/// Выполняет задание предудущей страницы.
		/// </summary>
		public void SetPrevPage()
		{
			int prevPage = currentPage;

			// SetPage clamps the value, so on the first page this does nothing. SetNextPage does
			// the same on the last page.
			SetPage(--prevPage);
		}

		/// <summary>
		/// Выполняет задание следующей страницы.
		/// </summary>
		public void SetNextPage()
		{
			int nextPage = currentPage;

			SetPage(++nextPage);
		}

		/// <summary>
		/// Выполняет задание последней страницы.
		/// </summary>
		public void SetLastPage()
		{
			SetPage(TotalPages);
		}

		/// <summary>
		/// Метод, возвращающий текущую страницу.
		/// </summary>
		/// <returns>Тякущая страница.</returns>
		public int GetCurrentPage()
		{
			return currentPage;
		}

		/// <summary>
		/// Выполняет смену текущей страницы на указанную.
		/// </summary>
		/// <param name="value">Страница.</param>
		public void ChangeCurrPage(string value)
		{
			// Skips the change while the control itself is updating the page, which stops a call
			// from coming back in.
			if (IgnorePagingEvents())
			{
				return;
			}

			IncreaseIgnoreSortingEvent();

			try
			{
				// Text that is not a number leaves the page unchanged. Only FormatException is
				// caught, so overflowing or null input still throws.
				SetPage(int.Parse(value));
			}
			catch (FormatException)
			{
				; // NOOP.
			}
			finally
			{
				DecreaseIgnoreSortingEvent();
			}
		}

		/// <summary>
		/// Выполняет запуск сортировки.
		/// </summary>
		/// <param name="mainView">Грид, из которого беруться данные.</param>
		/// <param name="fields">Поля входящего запроса.</param>
		public void StartingSort(GridView mainView, Dictionary<FieldType, List<string>> fields)
		{
			if (IgnoreSortingEvents())
			{
				return;
			}

			// The sorting counter stays raised across the refill, so sort events raised by
			// FillGrid are dropped. The paging counter is held only while the page is reset to 1.
			IncreaseIgnoreSortingEvent();
			IncreaseIgnorePagingEvents();

			try
			{
				SetPage(1);
			}
			finally
			{
				DecreaseIgnorePagingEvents();
			}

			try
			{
				FillGrid(mainView, fields);
			}
			finally
			{
				DecreaseIgnoreSortingEvent();
			}
		}

		/// <summary>
		/// Вызываетсчя при изменении фильтров.
		/// </summary>
		/// <param name="mainView">Грид, из которого беруться данные.</param>
		/// <param name="fields">Поля входящего запроса.</param>
		public void ColumnFilterChanged(GridView mainView, Dictionary<FieldType, List<string>> fields)
		{
			// Filter changes made while paging or filling are ignored. Otherwise the grid refills
			// with the current page's offset.
			if (IgnorePagingEvents())
			{
				return;
			}

			FillGrid(mainView, fields);
		}
	}
}

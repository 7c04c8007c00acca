/*
 * Holds one imported data row together with its matching results, review state and display
 * helpers. The constructor gives each instance a new Id and empty collections for not-matched
 * text, categories, both match dictionaries and imported columns. All other members start at their
 * type defaults and are plain get/set storage. Two getters compute from that state:
 * ColoredRepresentation renders Data with each NotMatchedText fragment highlighted, and Picture
 * loads an image from PictureLink on first use and caches it. Clone copies the row but gives the
 * copy its own NotMatchedText list, and the hash code depends only on ProductItemId.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using VelviNex.Common;
using PatternBuilder.Core.DefinitionHierarchy;
using PatternBuilder.Core.Utils;

namespace PatternBuilder.Core.Entities.Data
{
    /// <summary>
    /// Класс для хранения сырых данных
    /// </summary>
    public class RawData : ICloneable
    {
        /// <summary>
        /// Cache filled by the Picture getter; once it holds an image it is not reloaded, even if
        /// PictureLink changes later.
        /// </summary>
        private System.Drawing.Bitmap _picture;
        /// <summary>
        /// Set once in the constructor and readonly, so it never changes; only MemberwiseClone in
        /// Clone carries the same value into another instance.
        /// </summary>
        private readonly Guid _id;

        private Guid _productItemId;
        private string _itemName;

        private string _data;

        private string _sourceName;
        private int _definitionCount;
        private int _bestScore;
        private string _hyperlink;
        private string _definitions;
        private Guid _sourceId;

        private Guid? _bestDefinitionId;
        private string _bestDefinition;
        private Guid? _preferredDefinitionId;
        private string _preferredDefinition;
        private string _notes;
        private string _originalRow;
        private int _approveStatus;
        private string _approveStatusName;
        private DateTime? _approveDate;
        private string _userName;
        private string _outputDataHash;
        private string _ruleHash;
        private string _connString;
        private bool _isDefinitionMatch;
        /// <summary>
        /// Pairs of an integer key and a text fragment; ColoredRepresentation highlights each
        /// fragment and Clone copies each pair into a fresh list.
        /// </summary>
        private List<KeyValuePair<int, string>> _notMatchedText;
        /// <summary>
        /// The constructor does not create this one, so it stays null until assigned.
        /// </summary>
        private HierarchyCollection _hierarchy;

        // категории, к которым принадлежит элемент
        private List<CategoryScore> _rawCategories;

        //все матчинги:
        //key = категория
        //value - Definitions
        private Dictionary<CategoryScore, List<ProductDefinitionScore>> _allMatches;

        //Матчинги для данной строки, положительно определенные человеком
        //key = категория
        //value - Definitions
        private Dictionary<CategoryScore, List<ProductDefinitionScore>> _appliedMatches;

        private Guid _projectId;

        /// <summary>
        /// Creating the collections here lets callers add to them on a fresh instance without null
        /// checks. The setters below can still replace them with null, and ColoredRepresentation
        /// and Clone then throw NullReferenceException when they enumerate NotMatchedText.
        /// </summary>
        public RawData()
        {
            _notMatchedText = new List<KeyValuePair<int, string>>();
            _rawCategories = new List<CategoryScore>();
            _appliedMatches = new Dictionary<CategoryScore, List<ProductDefinitionScore>>();
            _allMatches = new Dictionary<CategoryScore, List<ProductDefinitionScore>>();
            _importedDataColumns = new Dictionary<ImportField, string>();
            // Every new instance gets a distinct Id, which is not regenerated afterwards.
            _id = Guid.NewGuid();
        }

        public Guid Id
        {
            get { return _id; }
        }

        public Guid ProductItemId
        {
            get { return _productItemId; }
            set { _productItemId = value; }
        }

        /// <summary>
        /// The attribute carries a different name than the property; code that reads the attribute
        /// sees that string, not ItemName.
        /// </summary>
        [DataBasePropertyName("KeyField")]
        public string ItemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }

        public string Data
        {
            get { return _data; }
            set { _data = value; }
        }

        /// <summary>
        /// Имя файла, из которого данные загружались
        /// </summary>
        public string SourceName
        {
            get { return _sourceName; }
            set { _sourceName = value; }
        }

        /// <summary>
        /// Количество определений для строки
        /// </summary>
        public int DefinitionCount
        {
            get { return _definitionCount; }
            set { _definitionCount = value; }
        }

        /// <summary>
        /// Лучший результат
        /// </summary>
        public int BestScore
        {
            get { return _bestScore; }
            set { _bestScore = value; }
        }

        /// <summary>
        /// Гиперссылка
        /// </summary>
        public string Hyperlink
        {
            get { return _hyperlink; }
            set { _hyperlink = value; }
        }

        /// <summary>
        /// Определения найденные
        /// </summary>
        public string Definitions
        {
            get { return _definitions; }
            set { _definitions = value; }
        }

        /// <summary>
        /// As with ItemName, the attribute holds a name that differs from the property name, and
        /// any code reading it relies on that exact string.
        /// </summary>
        [DataBasePropertyName("DataSetId")]
        public Guid SourceId
        {
            get { return _sourceId; }
            set { _sourceId = value; }
        }

        /// <summary>
        /// Id лучшего определения
        /// </summary>
        public Guid? BestDefinitionId
        {
            get { return _bestDefinitionId; }
            set { _bestDefinitionId = value; }
        }

        /// <summary>
        /// Найденное определение
        /// </summary>
        public string BestDefinition
        {
            get { return _bestDefinition; }
            set { _bestDefinition = value; }
        }


        /// <summary>
        /// ID предпочитаемого определения
        /// </summary>
        [DataBasePropertyName("PrefferedDefinitionId")]
        public Guid? PreferredDefinitionId
        {
            get { return _preferredDefinitionId; }
            set { _preferredDefinitionId = value; }
        }

        /// <summary>
        /// Предпочитаемое определение
        /// </summary>
        [DataBasePropertyName("PrefferedDefinition")]
        public string PreferredDefinition
        {
            get { return _preferredDefinition; }
            set { _preferredDefinition = value; }
        }

        /// <summary>
        /// Комментарии пользователя
        /// </summary>
        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }

        /// <summary>
        /// Оригинальная строка с данными
        /// </summary>
        public string OriginalRow
        {
            get { return _originalRow; }
            set { _originalRow = value; }
        }

        /// <summary>
        /// Статус верификации строки
        /// </summary>
        public int ApproveStatus
        {
            get { return _approveStatus; }
            set { _approveStatus = value; }
        }

        /// <summary>
        /// Имя статуса верификации
        /// </summary>
        public string ApproveStatusName
        {
            get { return _approveStatusName; }
            set { _approveStatusName = value; }
        }

        /// <summary>
        /// Дата верификации строки
        /// </summary>
        public DateTime? ApproveDate
        {
            get { return _approveDate; }
            set { _approveDate = value; }
        }

        /// <summary>
        /// Пользователь верифицировавший строку
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string OutputDataHash
        {
            get { return _outputDataHash; }
            set { _outputDataHash = value; }
        }

        public string RuleHash
        {
            get { return _ruleHash; }
            set { _ruleHash = value; }
        }

        public string ConnString
        {
            get { return _connString; }
            set { _connString = value; }
        }

        /// <summary>
        /// Идентификатор для проверки присутствует ли определение от сдвигов 
        /// </summary>
        public bool IsDefinitionMatch
        {
            get { return _isDefinitionMatch; }
            set {_isDefinitionMatch = value;}
        }

        /// <summary>
        /// The getter hands out the live list, so edits made through it change what later
        /// ColoredRepresentation calls highlight and what Clone copies.
        /// </summary>
        public List<KeyValuePair<int, string>> NotMatchedText
        {
            get { return _notMatchedText; }
            set { _notMatchedText = value; }
        }

        public HierarchyCollection Hierarchy
        {
            get { return _hierarchy; }
            set { _hierarchy = value; }
        }

        /// <summary>
        /// Категории для элемента
        /// </summary>
        public List<CategoryScore> RawCategories
        {
            get { return _rawCategories; }
            set { _rawCategories = value; }
        }

        /// <summary>
        /// Все матчинги:
        /// key = категория
        /// value - Definitions
        /// </summary>
        public Dictionary<CategoryScore, List<ProductDefinitionScore>> AllMatches
        {
            get { return _allMatches; }
            set { _allMatches = value; }
        }

        /// <summary>
        /// Матчинги для данной строки, положительно определенные человеком
        /// </summary>
        public Dictionary<CategoryScore, List<ProductDefinitionScore>> AppliedMatches
        {
            get { return _appliedMatches; }
            set { _appliedMatches = value; }
        }

        public Guid ProjectId
        {
            get { return _projectId; }
            set { _projectId = value; }
        }
        
        /// <summary>
        /// С подствеченым текстом
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ColoredRepresentation
        {
            // Rebuilds the rendering on every access. Each attempt starts from Data and paints the
            // whole text black on white. It then highlights each NotMatchedText fragment on
            // yellow. If an InvalidOperationException interrupts the highlighting, the attempt is
            // repeated after a 50 ms pause, up to five attempts in all.
            get
            {
                bool refreshText;
                int count = 0;
                RichTextBoxHtml rtbHtml;
                do
                {
                    // Built anew from Data on each attempt, so highlights from a failed pass do
                    // not carry into the next one.
                    rtbHtml = new RichTextBoxHtml(Data);
                    // Gives the whole text the base colours that the yellow highlights then
                    // overlay.
                    rtbHtml.Select(rtbHtml.Text, Color.Black, Color.White);
                    refreshText = false;
                    try
                    {
                        foreach (var keyValuePair in NotMatchedText)
                        {
                            // Each fragment is passed together with its integer key, with a yellow
                            // background.
                            rtbHtml.Select(keyValuePair.Value, keyValuePair.Key, Color.Black, Color.Yellow);
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // Only InvalidOperationException triggers a retry. A foreach over a List
                        // raises it when the list changes during enumeration. Other exceptions
                        // leave the getter.
                        refreshText = true;
                        count++;
                        System.Threading.Thread.Sleep(50); 
                    }
                } while (refreshText && count < 5);

                // If all attempts fail, count goes 1, 2, 3, 4, 5 and the condition count < 5 ends
                // the loop. The last rendering is then returned with its highlights possibly
                // incomplete.
                return rtbHtml.ToString();
            }
        }

        /// <summary>
        /// Replaces Data with the Text that RichTextBoxHtml gives for val; a null val leaves Data
        /// unchanged.
        /// </summary>
        private void SetCleanText(string val)
        {
            if (val != null)
                this.Data = new RichTextBoxHtml(val).Text;
        }

        bool _needShowColoredText;
        /// <summary>
        /// Excluded from XML serialization, like the other display members of this class.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool NeedShowColoredText
        {
            get { return _needShowColoredText; }
            set { _needShowColoredText = value; }
        }

        /// <summary>
        /// Изображение найденного товара
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Drawing.Bitmap Picture
        {
            // Tries to load only while no image is cached. A link accepted by IsValidUrl is
            // downloaded through WebRequest and read as a Bitmap; otherwise a non-blank path to an
            // existing file is opened as a Bitmap. Any exception is logged at debug level and
            // swallowed, so the getter returns null instead of throwing. Nothing is cached after a
            // failure, so the load is tried again on the next access.
            get
            {
                try
                {
                    if (_picture == null)
                    {
                        if (PictureLink.IsValidUrl())
                        {
                            System.Net.WebResponse webres = System.Net.WebRequest.Create(PictureLink).GetResponse();
                            _picture = new System.Drawing.Bitmap(webres.GetResponseStream());
                        }
                        else if (!string.IsNullOrWhiteSpace(PictureLink) && System.IO.File.Exists(PictureLink))
                            _picture = new System.Drawing.Bitmap(PictureLink);
                    }
                }
                catch (System.Exception ex)
                {
                    _log.Debug(ex);
                }

                return _picture;
            }
        }

        private string _pictureLink;
        /// <summary>
        /// Ссылка на изображение найденного товара
        /// </summary>
        public string PictureLink
        {
            get { return _pictureLink; }
            set { _pictureLink = value; }
        }

        private bool _isDefinitionActual;
        /// <summary>
        /// Требует ли данный едименит правок
        /// </summary>
        public bool IsDefinitionActual
        {
            get { return _isDefinitionActual; }
            set { _isDefinitionActual = value; }
        }

        private DateTime? _createDate;

        public DateTime? CreateDate
        {
            get { return _createDate; }
            set { _createDate = value; }
        }

        private int _attrPosition;

        public int AttributesPosition
        {
            get { return _attrPosition; }
            set { _attrPosition = value; }
        }

        private int _descrPosition;

        public int DescriptionPosition
        {
            get { return _descrPosition; }
            set { _descrPosition = value; }
        }

        private decimal _marketInsightBestScore;

        public decimal MarketInsightBestScore
        {
            get { return _marketInsightBestScore; }
            set { _marketInsightBestScore = value; }
        }

        /// <summary>
        /// Keyed by ImportField objects, which keep default reference equality, so a lookup needs
        /// the same ImportField instance that was used to add the entry.
        /// </summary>
        private Dictionary<ImportField, string> _importedDataColumns;
        public Dictionary<ImportField, string> ImportedDataColumns
        {
            get { return _importedDataColumns; }
            set { _importedDataColumns = value; }
        }

        private string _brandName;
        public string BrandName
        {
            get { return _brandName; }
            set { _brandName = value; }
        }

        /// <summary>
        /// MemberwiseClone copies every field, so the copy keeps the same Id and ProductItemId as
        /// the original. Only NotMatchedText is rebuilt as a new list. The match dictionaries,
        /// RawCategories, ImportedDataColumns, Hierarchy and the cached picture stay shared, so
        /// changing their contents through the copy also changes the original.
        /// </summary>
        public object Clone()
        {
            var copy = (RawData)this.MemberwiseClone();
            copy.NotMatchedText = new List<KeyValuePair<int, string>>();
            foreach (var keyValuePair in NotMatchedText)
            {
                copy.NotMatchedText.Add(new KeyValuePair<int, string>(keyValuePair.Key, keyValuePair.Value));
            }
            return copy;
        }
        
        /// <summary>
        /// Depends only on ProductItemId: two rows with the same ProductItemId hash alike. Changing
        /// ProductItemId on a row held in a hash-based collection changes its hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return ProductItemId.GetHashCode();
        }

        /// <summary>
        /// Shared by all instances; the Picture getter writes failed loads to it.
        /// </summary>
        private static readonly log4net.ILog _log = log4net.LogManager.GetLogger(typeof(RawData));
    }
}

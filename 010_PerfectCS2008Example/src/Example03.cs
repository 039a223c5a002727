/*
 * Holds a twelve-month Rome temperature table and a console entry point that passes the city name
 * and a 25.0 threshold to a LINQ to SQL example object, plus a demo that searches name/value
 * Nodes. City and MonthlyTemperature are plain in-memory data classes. PerfectCS2008DataContext
 * maps two database tables to Model_Cities and Model_CityMonthlyTemperatures. Both entity classes
 * raise change notifications only when a property value actually changes. They keep each other in
 * step through a one-to-many association keyed by city name, in which a temperature row's CityName
 * follows the city it is attached to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data.Linq;
using PerfectCS2008.Example.Properties;

namespace PerfectCS2008.Example
{
    #region 2.2.1（１）　Programクラスのサンプルプログラム内容
    // #######セクション＜2.2.1（１）　Programクラスのサンプルプログラム内容>#######
    class Program
    {
        /// <summary>
        /// Shared by Main and by every row of the Rome array, so the rows and the query argument
        /// carry exactly the same city key.
        /// </summary>
        const string c_cityName_Rome = "Rome";

        // 都市「Rome」の月別気温情報
        static Model_CityMonthlyTemperatures[] s_cityMonthlyTemperatures_Rome = new Model_CityMonthlyTemperatures[]
        {
            new Model_CityMonthlyTemperatures { CityName = c_cityName_Rome, Month = 1, MaxTemp = 12, MinTemp = 3 },
            new Model_CityMonthlyTemperatures { CityName = c_cityName_Rome, Month = 2, MaxTemp = 13, MinTemp = 4 },
            new Model_CityMonthlyTemperatures { CityName = c_cityName_Rome, Month = 3, MaxTemp = 15, MinTemp = 5 },
            new Model_CityMonthlyTemperatures { CityName = c_cityName_Rome, Month = 4, MaxTemp = 19, MinTemp = 7 },
            new Model_CityMonthlyTemperatures { CityName = c_cityName_Rome, Month = 5, MaxTemp = 23, MinTemp = 12 },
            new Model_CityMonthlyTemperatures { CityName = c_cityName_Rome, Month = 6, MaxTemp = 28, MinTemp = 15 },
            new Model_CityMonthlyTemperatures { CityName = c_cityName_Rome, Month = 7, MaxTemp = 31, MinTemp = 18 },
            new Model_CityMonthlyTemperatures { CityName = c_cityName_Rome, Month = 8, MaxTemp = 31, MinTemp = 18 },
            new Model_CityMonthlyTemperatures { CityName = c_cityName_Rome, Month = 9, MaxTemp = 28, MinTemp = 15 },
            new Model_CityMonthlyTemperatures { CityName = c_cityName_Rome, Month = 10, MaxTemp = 22, MinTemp = 11 },
            new Model_CityMonthlyTemperatures { CityName = c_cityName_Rome, Month = 11, MaxTemp = 17, MinTemp = 7 },
            new Model_CityMonthlyTemperatures { CityName = c_cityName_Rome, Month = 12, MaxTemp = 13, MinTemp = 4 }
        };

        // 10の倍数であるかを判定する
        static bool IsSelected(int num)
        {
            // Pauses the calling thread 100 ms on each call, so testing n values takes at least n
            // × 100 ms; for example, 50 values take about five seconds.
            System.Threading.Thread.Sleep(100);
            // True for any multiple of 10, including 0 and negatives: 20 gives true, 25 gives
            // false, -30 gives true.
            return num % 10 == 0;
        }

        #region "Model, UserInterface"
        /// <summary>
        /// メインメソッド
        /// </summary>
        /// <param name="args"></param>
        static void Main(string[] args)
        {
            // Exapmle_LINQtoSQLクラスのオブジェクト
            Exapmle_LINQtoSQL exapmle_LINQtoSQL = new Exapmle_LINQtoSQL();

            // 都市名による月別気温情報リストの探索：クエリー構文
            double borderTemp = 25.0;
            // Hands the city key and the threshold to the example object, which decides what it
            // selects with them.
            exapmle_LINQtoSQL.Select(c_cityName_Rome, borderTemp);

            // Blocks until a line is entered, which keeps the console open so the output can be
            // read.
            Console.ReadLine();
        }

        #endregion
    }

    /// <summary>
    /// Builds three named nodes, looks up the entry ニューヨーク through Example_LambdaExpression and
    /// prints the display text of the node it returns.
    /// </summary>
    class Program_LambdaExpression
    {

        public static  void  Test1()
        {
            // 都市一覧データの生成
            Node[] cityNodes = new Node[]
            {
                new Node("ホノルル",62000),
                new Node("ニューヨーク",77000),
                new Node("グアム",28000)
            };

            // Example_LambdaExpressionオブジェクト
            Example_LambdaExpression nodes = new Example_LambdaExpression(cityNodes);

            // 都市名「ニューヨーク」を検索。戻り値はNode。
            Node searchNode = nodes.Find("ニューヨーク");
            // Text appends the positive value in parentheses, so a match prints ニューヨーク(77000)
            // after the label.
            Console.WriteLine("Example_LambdaExpression.Find：" + searchNode.Text);
        }

    }

    /// <summary>
    /// データクラス：「Node」
    ///  - 名前と値の組
    /// </summary>
    public class Node
    {
        string m_name;
        /// <summary>
        /// Read by Text, which shows it only when it is above zero.
        /// </summary>
        decimal m_value;

        //コンストラクタ
        public Node(string name, decimal _value)
        {
            m_name = name;
            m_value = _value;
        }
        //コンストラクタ
        public Node(string name)
            :
            this(name, 0)
        {
        }

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        public decimal Value
        {
            get { return m_value; }
            set { m_value = value; }
        }
        // 表示用テキスト：値が正の場合は「名前(値)」
        public string Text
        {
            get
            {
                // Starts from Name and appends (Value) only when Value is positive. A Value of 0,
                // as the one-argument constructor sets it, or a negative Value leaves the name
                // alone. For グアム with 28000 the result is グアム(28000).
                string text = Name;
                if (Value > 0)
                {
                    text += "(";
                    text += Value;
                    text += ")";
                }
                return text;
            }
        }
    }

    /// <summary>
    /// Nodeの配列を保持し、判定メソッドで検索するクラス
    /// </summary>
    public class Nodes
    {
        /// <summary>
        /// Matcher signature: it receives each node and the search key and returns true on a match,
        /// so the caller decides what matching means, e.g. comparing Name with key.
        /// </summary>
        public delegate bool MatchNodeHandler(Node node, string key);

        /// <summary>
        /// Holds the caller's array reference itself, so later changes to that array's elements are
        /// seen by Find.
        /// </summary>
        Node[] m_nodes;

        //コンストラクタ
        public Nodes(Node[] nodes)
        {
            m_nodes = nodes;
        }

        // 最初に一致したNodeを返す
        public Node Find(MatchNodeHandler matchNodeHandler, string key)
        {
            // Stays null when no handler is given or no node matches, so callers must be ready for
            // a null result.
            Node foundNode = null;
            if (matchNodeHandler != null)
            {
                // Scans in array order and breaks on the first match, so among duplicates the
                // earliest wins; an empty array returns null.
                foreach (Node node in m_nodes)
                {
                    if (matchNodeHandler(node, key))
                    {
                        foundNode = node;
                        break;
                    }
                }
            }
            return foundNode;
        }
    }
    #endregion


    // #######セクション＜2.2.1（２）　データクラスのサンプルプログラム内容>#######

    #region 2.2.1（２）　データクラスのサンプルプログラム内容
    /// <summary>
    /// データクラス：「City」
    ///  - プロパティースタイルの定義
    /// </summary>
    public class City
    {
        string m_name;
        string m_japaneseName;
        double m_latitude;
        double m_longitude;
        /// <summary>
        /// Stored and returned as the same array reference, so every holder of the City shares and
        /// can change its elements.
        /// </summary>
        MonthlyTemperature[] m_monthlyTemperatures;

        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        public string JapaneseName
        {
            get { return m_japaneseName; }
            set { m_japaneseName = value; }
        }
        public double Latitude
        {
            get { return m_latitude; }
            set { m_latitude = value; }
        }
        public double Longitude
        {
            get { return m_longitude; }
            set { m_longitude = value; }
        }
        public MonthlyTemperature[] MonthlyTemperatures
        {
            get { return m_monthlyTemperatures; }
            set { m_monthlyTemperatures = value; }
        }
    }

    /// <summary>
    /// データクラス：「MonthlyTemperature」
    ///  - プロパティースタイルの定義
    /// </summary>
    public class MonthlyTemperature
    {
        string m_id;
        /// <summary>
        /// Month and both temperatures are set only by the constructors; their properties have no
        /// setters, so they are fixed after construction.
        /// </summary>
        int m_month;
        double m_maxTemp;
        double m_minTemp;
        /// <summary>
        /// Null when the object is built through the three-argument or parameterless constructor.
        /// </summary>
        string m_mark;

        // 引数なしのコンストラクタ
        public MonthlyTemperature()
        {
        }
        //コンストラクタ
        public MonthlyTemperature(int month, double maxTemp, double minTemp)
            :
            this(month, maxTemp, minTemp, null)
        {
        }
        //コンストラクタ
        public MonthlyTemperature(int month, double maxTemp, double minTemp, string mark)
        {
            // The parameterless constructor skips this body, leaving Month at 0, both temperatures
            // at 0.0, and Mark null.
            m_month = month;
            m_maxTemp = maxTemp;
            m_minTemp = minTemp;
            m_mark = mark;

        }

        /// <summary>
        /// プロパティー
        /// </summary>
        public string Id
        {
            // No constructor sets Id, so it stays null until assigned here.
            get { return m_id; }
            set { m_id = value; }
        }
        public int Month
        {
            get { return m_month; }
        }
        public double MaxTemp
        {
            get { return m_maxTemp; }
        }
        public double MinTemp
        {
            get { return m_minTemp; }
        }
        public string Mark
        {
            get { return m_mark; }
            set { m_mark = value; }
        }

    }

    #endregion


    // #######セクション＜2.2.1（３）, （４）　LINQtoSQL コードの生成>#######

    // 注）
    // LINQ to SQL コードの定義部分
    // エディタを使用によるクラス図から自動生成することで、
    // 「PerfectCS2008DataContext」クラスを使用して、
    // 「LINQ to SQL」コードを自動生成して得た内容

    #region "Table_CityMonthlyTemperaturesが生成されると、テーブル属性クラス「Model_CityMonthlyTemperatures」クラスが定義された状態となる"

    /// <summary>
    /// ▽LINQtoSQLクラスの定義：「PerfectCS2008.DataContext」
    /// </summary>
    [global::System.Data.Linq.Mapping.DatabaseAttribute(Name = "PerfectCS2008")]
    public partial class PerfectCS2008DataContext : DataContext
    {

        /// <summary>
        /// One AttributeMappingSource is shared by every context that does not pass its own
        /// mapping. It reads the Table, Column and Association attributes on the entity classes.
        /// </summary>
        private static System.Data.Linq.Mapping.MappingSource mappingSource = new System.Data.Linq.Mapping.AttributeMappingSource();

        /// <summary>
        /// Partial hook called at the end of every constructor; a partial method with no
        /// implementing declaration has no effect when called.
        /// </summary>
        partial void OnCreated();

        /// <summary>
        /// Takes the connection string from application settings; the other constructors take a
        /// connection string or an IDbConnection instead.
        /// </summary>
        public PerfectCS2008DataContext()
            :
                base(Settings.Default.PerfectCS2008ConnectionString, mappingSource)
        {
            OnCreated();
        }

        public PerfectCS2008DataContext(string connection)
            :
                base(connection, mappingSource)
        {
            OnCreated();
        }

        public PerfectCS2008DataContext(System.Data.IDbConnection connection)
            :
                base(connection, mappingSource)
        {
            OnCreated();
        }

        /// <summary>
        /// Its mappingSource parameter hides the static field, so the caller's mapping is the one
        /// passed to the base.
        /// </summary>
        public PerfectCS2008DataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource)
            :
                base(connection, mappingSource)
        {
            OnCreated();
        }

        public PerfectCS2008DataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource)
            :
                base(connection, mappingSource)
        {
            OnCreated();
        }
        //#######セクション＜「テーブルデータにアクセスするメンバー（プロパティー）>#######
        public System.Data.Linq.Table<Model_Cities> Model_Cities
        {
            get
            {
                // Returns the context's table for Model_Cities; queries written against it are
                // translated to SQL on dbo.Table_Cities.
                return this.GetTable<Model_Cities>();
            }
        }
        public System.Data.Linq.Table<Model_CityMonthlyTemperatures> Model_CityMonthlyTemperatures
        {
            get
            {
                return this.GetTable<Model_CityMonthlyTemperatures>();
            }
        }

    }

    /// <summary>
    /// ▽テーブル属性クラス「Model_Cities」クラス
    ///  - データベース「PerfectCS2008」のテーブル「dbo.Table_Cities」に対応。
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.Table_Cities")]
    public partial class Model_Cities : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared args instance with an empty property name is reused for every
        /// PropertyChanging event, so handlers learn only that some property is about to change,
        /// not which one.
        /// </summary>
        static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private string _Name;

        private string _JapanaseName;

        private System.Nullable<double> _Latitude;

        private System.Nullable<double> _Longitude;

        /// <summary>
        /// Child temperature rows of this city; the attach and detach callbacks wired in the
        /// constructor keep each child's back reference in step with this set.
        /// </summary>
        private EntitySet<Model_CityMonthlyTemperatures> _Model_CityMonthlyTemperatures;

        partial void OnCreated();
        partial void OnNameChanging(string value);
        partial void OnNameChanged();
        partial void OnJapanaseNameChanging(string value);
        partial void OnJapanaseNameChanged();
        partial void OnLatitudeChanging(System.Nullable<double> value);
        partial void OnLatitudeChanged();
        partial void OnLongitudeChanging(System.Nullable<double> value);
        partial void OnLongitudeChanged();

        public Model_Cities()
        {
            // Callbacks run when an entity enters or leaves the set: attach points the child at
            // this city and detach clears that link.
            this._Model_CityMonthlyTemperatures = new EntitySet<Model_CityMonthlyTemperatures>(new System.Action<Model_CityMonthlyTemperatures>(this.attach_Model_CityMonthlyTemperatures), new System.Action<Model_CityMonthlyTemperatures>(this.detach_Model_CityMonthlyTemperatures));
            OnCreated();
        }

        /// <summary>
        /// ▽テーブル「Table_Cities」の列「Name」（主キー）に対応
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Name", DbType = "NChar(10) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                // Setting an equal value raises nothing. On a real change the order is the
                // Changing hook, PropertyChanging, the store, PropertyChanged, then the Changed
                // hook, so PropertyChanging listeners still see the old value.
                if ((this._Name != value))
                {
                    this.OnNameChanging(value);
                    this.SendPropertyChanging();
                    this._Name = value;
                    this.SendPropertyChanged("Name");
                    this.OnNameChanged();
                }
            }
        }

        /// <summary>
        /// ▽テーブル「Table_Cities」の列「JapanaseName」に対応
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_JapanaseName", DbType = "NChar(10)")]
        public string JapanaseName
        {
            get
            {
                return this._JapanaseName;
            }
            set
            {
                if ((this._JapanaseName != value))
                {
                    this.OnJapanaseNameChanging(value);
                    this.SendPropertyChanging();
                    this._JapanaseName = value;
                    this.SendPropertyChanged("JapanaseName");
                    this.OnJapanaseNameChanged();
                }
            }
        }

        /// <summary>
        /// ▽テーブル「Table_Cities」の列「Latitude」に対応
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Latitude", DbType = "Float")]
        public System.Nullable<double> Latitude
        {
            get
            {
                return this._Latitude;
            }
            set
            {
                // For Nullable<double>, != treats two nulls as equal and null against 0 as
                // different, so null to 0 raises events while null to null does not.
                if ((this._Latitude != value))
                {
                    this.OnLatitudeChanging(value);
                    this.SendPropertyChanging();
                    this._Latitude = value;
                    this.SendPropertyChanged("Latitude");
                    this.OnLatitudeChanged();
                }
            }
        }

        /// <summary>
        /// ▽テーブル「Table_Cities」の列「Longitude」に対応
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Longitude", DbType = "Float")]
        public System.Nullable<double> Longitude
        {
            get
            {
                return this._Longitude;
            }
            set
            {
                if ((this._Longitude != value))
                {
                    this.OnLongitudeChanging(value);
                    this.SendPropertyChanging();
                    this._Longitude = value;
                    this.SendPropertyChanged("Longitude");
                    this.OnLongitudeChanged();
                }
            }
        }

        /// <summary>
        /// ▽テーブル「Table_CityMonthlyTemperatures」との関連に対応
        /// （１）AssociationAttribute 属性
        ///  - ThisKey="Name", OtherKey="CityName"
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Model_Cities_Model_CityMonthlyTemperatures", Storage = "_Model_CityMonthlyTemperatures", ThisKey = "Name", OtherKey = "CityName")]
        public EntitySet<Model_CityMonthlyTemperatures> Model_CityMonthlyTemperatures
        {
            get
            {
                return this._Model_CityMonthlyTemperatures;
            }
            set
            {
                // Assign replaces the contents of the existing set rather than the set object, so
                // the callbacks wired in the constructor stay in place.
                this._Model_CityMonthlyTemperatures.Assign(value);
            }
        }

        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // Raised before the field changes, always with the shared empty-name args.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // A new args object is made each time so it can carry the changed property's name.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void attach_Model_CityMonthlyTemperatures(Model_CityMonthlyTemperatures entity)
        {
            this.SendPropertyChanging();
            // Goes through the child's Model_Cities setter, which also sets the child's CityName
            // to this city's Name.
            entity.Model_Cities = this;
        }

        private void detach_Model_CityMonthlyTemperatures(Model_CityMonthlyTemperatures entity)
        {
            this.SendPropertyChanging();
            // Goes through the child's setter, which also sets the child's CityName to null.
            entity.Model_Cities = null;
        }
    }

    /// <summary>
    /// ▽テーブル属性クラス「Model_CityMonthlyTemperatures」クラス
    ///  - データベース「PerfectCS2008」のテーブル「dbo.Table_CityMonthlyTemperatures」に対応。
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.Table_CityMonthlyTemperatures")]
    public partial class Model_CityMonthlyTemperatures : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// Same single empty-name instance pattern as in Model_Cities, kept separately per class.
        /// </summary>
        static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private string _Id;

        private string _CityName;

        private System.Nullable<int> _Month;

        private System.Nullable<double> _MaxTemp;

        private System.Nullable<double> _MinTemp;

        private string _Mark;

        /// <summary>
        /// Parent city reference; its default holds no loaded or assigned entity, which is the
        /// state the CityName setter checks.
        /// </summary>
        private EntityRef<Model_Cities> _Model_Cities;

        partial void OnCreated();
        partial void OnIdChanging(string value);
        partial void OnIdChanged();
        partial void OnCityNameChanging(string value);
        partial void OnCityNameChanged();
        partial void OnMonthChanging(System.Nullable<int> value);
        partial void OnMonthChanged();
        partial void OnMaxTempChanging(System.Nullable<double> value);
        partial void OnMaxTempChanged();
        partial void OnMinTempChanging(System.Nullable<double> value);
        partial void OnMinTempChanged();
        partial void OnMarkChanging(string value);
        partial void OnMarkChanged();

        public Model_CityMonthlyTemperatures()
        {
            this._Model_Cities = default(EntityRef<Model_Cities>);
            OnCreated();
        }

        /// <summary>
        /// ▽テーブル「Table_CityMonthlyTemperatures」の列「Id」（主キー）に対応
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Id", DbType = "NChar(20) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public string Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if ((this._Id != value))
                {
                    this.OnIdChanging(value);
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                    this.OnIdChanged();
                }
            }
        }

        /// <summary>
        /// ▽テーブル「Table_CityMonthlyTemperatures」の列「CityName」に対応
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_CityName", DbType = "NChar(10)")]
        public string CityName
        {
            get
            {
                return this._CityName;
            }
            set
            {
                if ((this._CityName != value))
                {
                    // Once a parent city is loaded or assigned, CityName belongs to that
                    // association. Changing it directly throws
                    // ForeignKeyReferenceAlreadyHasValueException, so the city must be changed
                    // through Model_Cities instead. Setting an equal value fails the outer check
                    // and so does not throw.
                    if (this._Model_Cities.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnCityNameChanging(value);
                    this.SendPropertyChanging();
                    this._CityName = value;
                    this.SendPropertyChanged("CityName");
                    this.OnCityNameChanged();
                }
            }
        }

        /// <summary>
        /// ▽テーブル「Table_CityMonthlyTemperatures」の列「Month」に対応
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Month", DbType = "Int")]
        public System.Nullable<int> Month
        {
            get
            {
                return this._Month;
            }
            set
            {
                // Nullable<int> comparison: null to 1 raises events, 1 to 1 does not.
                if ((this._Month != value))
                {
                    this.OnMonthChanging(value);
                    this.SendPropertyChanging();
                    this._Month = value;
                    this.SendPropertyChanged("Month");
                    this.OnMonthChanged();
                }
            }
        }

        /// <summary>
        /// ▽テーブル「Table_CityMonthlyTemperatures」の列「MaxTemp」に対応
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_MaxTemp", DbType = "Float")]
        public System.Nullable<double> MaxTemp
        {
            get
            {
                return this._MaxTemp;
            }
            set
            {
                if ((this._MaxTemp != value))
                {
                    this.OnMaxTempChanging(value);
                    this.SendPropertyChanging();
                    this._MaxTemp = value;
                    this.SendPropertyChanged("MaxTemp");
                    this.OnMaxTempChanged();
                }
            }
        }

        /// <summary>
        /// ▽テーブル「Table_CityMonthlyTemperatures」の列「MinTemp」に対応
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_MinTemp", DbType = "Float")]
        public System.Nullable<double> MinTemp
        {
            get
            {
                return this._MinTemp;
            }
            set
            {
                if ((this._MinTemp != value))
                {
                    this.OnMinTempChanging(value);
                    this.SendPropertyChanging();
                    this._MinTemp = value;
                    this.SendPropertyChanged("MinTemp");
                    this.OnMinTempChanged();
                }
            }
        }

        /// <summary>
        /// ▽テーブル「Table_CityMonthlyTemperatures」の列「Mark」に対応
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Mark", DbType = "NChar(10)")]
        public string Mark
        {
            get
            {
                return this._Mark;
            }
            set
            {
                if ((this._Mark != value))
                {
                    this.OnMarkChanging(value);
                    this.SendPropertyChanging();
                    this._Mark = value;
                    this.SendPropertyChanged("Mark");
                    this.OnMarkChanged();
                }
            }
        }

        /// <summary>
        /// ▽テーブル「Table_Cities」との関連に対応
        /// （１）AssociationAttribute 属性
        ///  - ThisKey="CityName", OtherKey="Name"
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "Model_Cities_Model_CityMonthlyTemperatures", Storage = "_Model_Cities", ThisKey = "CityName", OtherKey = "Name", IsForeignKey = true)]
        public Model_Cities Model_Cities
        {
            get
            {
                return this._Model_Cities.Entity;
            }
            set
            {
                // Keeps the old parent so it can be unlinked after the new one is stored.
                Model_Cities previousValue = this._Model_Cities.Entity;
                // Proceeds when the parent differs, or when nothing has yet been loaded or
                // assigned, so even a first assignment of null marks the reference as assigned.
                if (((previousValue != value)
                            || (this._Model_Cities.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Entity is cleared before Remove, so the detach callback that re-enters
                        // this setter with null finds no change and stops.
                        this._Model_Cities.Entity = null;
                        previousValue.Model_CityMonthlyTemperatures.Remove(this);
                    }
                    // Stored before Add, so the attach callback that Add runs re-enters this
                    // setter with the same city, finds previousValue equal and the reference
                    // already assigned, and does nothing.
                    this._Model_Cities.Entity = value;
                    if ((value != null))
                    {
                        value.Model_CityMonthlyTemperatures.Add(this);
                        // Writes the field directly, bypassing the CityName setter with its
                        // foreign-key check and notifications; attaching to a city named Rome
                        // makes CityName Rome.
                        this._CityName = value.Name;
                    }
                    else
                    {
                        // A row with no parent city gets a null CityName.
                        this._CityName = default(string);
                    }
                    // A single PropertyChanged for Model_Cities; no separate CityName notification
                    // is raised, although CityName has changed as well.
                    this.SendPropertyChanged("Model_Cities");
                }
            }
        }

        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    #endregion
}

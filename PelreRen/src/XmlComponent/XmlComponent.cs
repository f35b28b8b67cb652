/*
 * Static helpers that drive a form-building layer from XML and reflection. LoadXmlComponentSchema
 * walks a markup file and fills a shared tag-schema list keyed by element name. Create,
 * GetRootTag, IsRootTagElement and GetXmlTagSchema all read that list, so loading must happen
 * first. ReadFuncInfo fills a method-to-library map, and GetAssemblyName uses it when AddEvent or
 * GetMethodParameters look for a handler in a library. Other methods keep sheet definitions in a
 * sorted list and save them to XML. The rest convert strings into property values, add items to
 * collections and hook events, loading assemblies through a shared cache.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace PelreRen.XmlComponent
{
    /// <summary>
    /// XmlComponent 的摘要说明。
    /// </summary>
    public class XmlComponent
    {
        /// <summary>
        /// Length limit for a property string that SetPropertyObject will treat as an image or icon
        /// file path. A value of 512 characters or more skips the file lookup and goes on to the
        /// type converter.
        /// </summary>
        private static readonly int FILE_NAME_LEN = 512;
        /// <summary>
        /// Filter passed to TypeDescriptor.GetProperties in SetObjectPropertyValue. Only properties
        /// marked DesignOnly(false), which is also the default when the attribute is absent, are
        /// copied; design-time-only ones are left out.
        /// </summary>
        private static readonly Attribute[] propertyAttributes =
            new Attribute[] { DesignOnlyAttribute.No };
        /// <summary>
        /// Tag schemas keyed by element name. LoadXmlComponent fills it and the lookup and Create
        /// methods read it. Because it is a SortedList, enumerating its values runs in tag-name
        /// order, and that order decides which root GetRootTag returns first.
        /// </summary>
        private static SortedList XmlTagSchemaCollection = new SortedList();	//标签模式集合
        /// <summary>
        /// Holds the schema built most recently by LoadXmlComponent. Each element replaces it with
        /// a new instance, which is stored in the collection before its attributes are filled in.
        /// The later assignments reach the stored entry only because both refer to the same object.
        /// </summary>
        private static XmlTagSchema XmlTagSchemaClass = new XmlTagSchema();		//标签模式类字段
        /// <summary>
        /// Cache for GetAssembly(string), keyed by the trimmed name without a trailing ".dll", so
        /// each library is loaded once per process. Only successful loads are stored, so a failed
        /// name is tried again on every call.
        /// </summary>
        private static SortedList slXmlAssembly = new SortedList();		//动态连接库引用集合
        /// <summary>
        /// Map filled by ReadFuncInfo. The key is the text left of '=' and the value is a library
        /// name. GetAssemblyName looks keys up in the form "Method()", so that is the form the file
        /// must use.
        /// </summary>
        private static SortedList FuncInfoList = new SortedList();
        /// <summary>
        /// Sheet definitions keyed by SheetName. AddNewSheetDef, EditSheetDef and DeleteSheetDef
        /// each call Save after changing it, which keeps the saved file in step with this list.
        /// </summary>
        private static SortedList slSheetDefList = new SortedList();

        #region 属性

        /// <summary>
        /// Browsable(false) hides the property from a PropertyGrid. It returns the live list, not a
        /// copy, so changes made through it reach the file only at the next Save.
        /// </summary>
        [Browsable(false)]
        public static SortedList SheetsDefList
        {
            get { return slSheetDefList; }
        }

        /// <summary>
        /// Returns the live assembly cache. Entries added by callers must use GetAssembly's key
        /// form (trimmed, no ".dll"), or GetAssembly will not find them and will load the library
        /// again.
        /// </summary>
        public static SortedList XmlAssembly
        {
            get { return slXmlAssembly; }
        }

        /// <summary>
        /// Returns the live tag-schema collection that LoadXmlComponent fills. GetRootTag
        /// enumerates it through this property.
        /// </summary>
        public static SortedList XmlTagSchemaPro
        {
            get { return XmlTagSchemaCollection; }
        }

        #endregion

        /// <summary>
        /// Adds "key = value" lines from FileName into FuncInfoList. Entries from earlier calls are
        /// kept, so several files can be merged by calling it more than once.
        /// </summary>
        public static void ReadFuncInfo(string FileName)
        {
            // The stream is opened before the try block, so a failure to open the file is thrown
            // as is rather than wrapped with the read-error message below.
            FileStream fs = new FileStream(FileName, FileMode.OpenOrCreate, FileAccess.Read);
            StreamReader sread = new StreamReader(fs);
            try
            {
                while (true)
                {
                    string strLine = sread.ReadLine();	//一行一行读 
                    if (strLine == null)				//读到文件末尾，终止
                    {
                        break;
                    }
                    // Lines holding only whitespace are skipped as well as empty ones.
                    if (strLine.Trim() == "")			//如果读出的行串为空时，跳过
                    {
                        continue;
                    }
                    // Only the first two pieces are used. "Save() = Tools = x" stores key "Save()"
                    // with value "Tools". A line with no '=' yields a single piece and is skipped.
                    string[] Str = strLine.Split('=');	//读出的行串按等号分割为数组子串 
                    if (Str.Length < 2)
                    {
                        continue;
                    }
                    string strKey = Str[0].Trim();
                    string strValue = Str[1].Trim();
                    // The first occurrence of a key wins. Later duplicates, including those read
                    // by a later call, are ignored instead of overwriting it.
                    if (!FuncInfoList.Contains(strKey))
                    {
                        FuncInfoList.Add(strKey, strValue);
                    }
                }
            }
            catch (Exception e3)
            {
                // Any read error becomes a plain Exception that keeps the original message text;
                // the original exception is not attached as the inner exception.
                throw new Exception("读FuncInfo.txt文件错误：" + e3.Message);
            }
            finally
            {
                if (sread != null)
                    sread.Close();
                if (fs != null)
                    fs.Close();
            }
        }

        /// <summary>
        /// 读Markup.Reform.xml指向的文件,并不验证Xml是否符合有关模式
        /// </summary>
        public static bool LoadXmlComponentSchema(string FileName)
        {
            // Parses the markup file with XmlTextReader into an XmlDocument, then hands the root
            // element to LoadXmlComponent to fill the shared tag-schema list. Parse or file errors
            // are shown in a warning box and give false, with the schema list unchanged.
            string strTitle = "提示";
            //1)读Markup.Reform.xml
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();	//创建一个xml文档对象
            System.Xml.XmlTextReader reader = null;
            try
            {
                //用xml文本方式读Markup.Reform.xml文件，防止特殊字符的影响，并且检测Markup.Reform.xml是否符合xml标准。
                reader = new System.Xml.XmlTextReader(FileName);
                reader.Read();
                doc.Load(reader);
            }
            catch (System.Xml.XmlException err)
            {
                // Malformed XML is reported here; any other failure, such as a missing file, falls
                // to the next handler. Both paths show a box and return false.
                MessageBox.Show(err.Message, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, strTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // The reader is closed on every path. The document already holds the whole tree,
                // so nothing more is read from it.
                if (reader != null)
                    reader.Close();
            }

            //2）读树形模式
            string strRootTag = doc.DocumentElement.Name.Trim();
            strRootTag = "//" + strRootTag + "/*";		//“//”表示文档不管在什么层次上检索，“*”表示把检索上的节点的所有
            //儿子节点全部输出
            object obj = doc.DocumentElement;
            // Only descendants of the root element are registered, not the root itself.
            // SortedList.Add throws ArgumentException on a repeated element name and nothing here
            // catches it, so element names must be unique in the file. The list is static and
            // never cleared, so loading the same file a second time also throws.
            LoadXmlComponent(obj);								//3）把节点信息读入到标签模式集合中。

            // True only means the file parsed and the walk finished.
            return true;
        }

        /// <summary>
        /// Depth-first walk that registers one XmlTagSchema per element found below obj, reading
        /// its Type, IsRoot, IsTool, Visible, RootText and Category attributes. It recurses into
        /// every child that has children, so nested tags at any depth are collected. For
        /// &lt;Root&gt;&lt;Form&gt;&lt;Button/&gt;&lt;/Form&gt;&lt;/Root&gt;, Form is registered
        /// and then Button.
        /// </summary>
        private static void LoadXmlComponent(object obj)
        {
            string strType = null;							//各种标签的类型，如果存在检查类型，该类型是类型的全程
            bool bVisible = true;							//标签是否可见，如果可见不能创建创建标签的属性
            bool bIsRoot = false;							//标签是否是根标签
            bool bIsTool = false;							//标签是否是工具栏
            string strRootText = null;							//标签的特殊名字，例如，Text,Title
            string strCategory = null;						//标签的分类名称
            string strAttrName = "";

            // Both variables refer to the same node: one is used to enumerate its children, the
            // other to test HasChildNodes and NextSibling.
            System.Collections.IEnumerable enumerable = (System.Collections.IEnumerable)obj;		//表示包含节点的文档或文档片断
            System.Xml.XmlNode node = (System.Xml.XmlNode)obj;			//表示单个节点

            // The walk only recurses into nodes that have children, so this branch runs only when
            // the starting node itself has none. It then moves on to the next sibling, and the
            // foreach below has nothing to enumerate.
            if (!node.HasChildNodes)								//节点没有子节点
            {
                if (node.NextSibling != null)
                {
                    LoadXmlComponent(node.NextSibling);				//表示是第一代节点,其兄弟节点不为空
                    //返回节点的下一个兄弟节点	
                }
                else
                {
                    return;											//节点真正的终止节点，递归终止  
                }
            }
            // Non-element children such as text or comments are not registered. They have no
            // children, so they are not descended into either.
            foreach (System.Xml.XmlNode n in enumerable)
            {
                if (n.NodeType == System.Xml.XmlNodeType.Element)					//表示节点是XmlNode对象，如果节点是Element
                {
                    // The locals are reset for each element so that values from the previous
                    // sibling do not carry over into this one.
                    strType = null;
                    bVisible = true;			//如果XmlNode对象类型为元素类型，对变量赋如下初值
                    bIsRoot = false;
                    bIsTool = false;
                    strRootText = null;
                    strCategory = null;
                    strAttrName = null;
                    System.Xml.XmlAttributeCollection attrCol = n.Attributes;		//返回一个XmlAttributeCollection对象，获得特性节点的集合
                    XmlTagSchemaClass = new XmlTagSchema();  						//创建一个标签模式类对象XmlTagSchemaClass
                    // The schema is added before its attributes are read and relies on the shared
                    // reference (see the static field). Any repeated element name anywhere in the
                    // tree makes this Add throw.
                    XmlTagSchemaCollection.Add(n.Name, XmlTagSchemaClass);		//产生标签模式对象的键值对 

                    // Attribute names are compared exactly after trimming. Attributes that are not
                    // recognised are ignored.
                    for (int j = 0; j < attrCol.Count; j++)				//通过获得的特性节点集合 读属性
                    {
                        strAttrName = attrCol[j].Name.Trim();				//返回attrCol特性节点集合中第j个特性节点的name属性值
                        if (strAttrName == "Type")						//如果该属性值为Type，返回该属性的值域，标签的类命名空间
                        {
                            // Create expects this value as "Full.Type.Name, Library" and splits it
                            // on the comma.
                            strType = attrCol[j].Value.Trim();			//索引方法，可以指定名称或索引
                        }
                        else if (strAttrName == "IsRoot")					//如果该属性值为IsRoot，该标签是否是文档的根标签
                        {
                            // Only the exact text "true", after trimming, sets the flag, so "True"
                            // leaves it false. IsTool below follows the same rule.
                            if (attrCol[j].Value.Trim() == "true")			// 获得索引处的节点，所以attrCol中的attrCol[j]就是
                                bIsRoot = true;							//Name属性中　存储property="Type"的节点
                        }
                        else if (strAttrName == "IsTool")					//如果该属性值为IsTool，该标签是否是工具栏符号，方便上色处理
                        {
                            if (attrCol[j].Value.Trim() == "true")
                                bIsTool = true;
                        }
                        else if (strAttrName == "Visible")				//如果该属性值为Visible,标签是否可见，如果可见标签如果有Type属性
                        {												//那么创建标签的属性，从ｘｍｌ到属性集合
                            // Visible stays true unless the value is exactly "false".
                            // Create(TagName, container) only builds tags whose Visible is false.
                            if (attrCol[j].Value.Trim() == "false")			//如果该值不为false则不创建这个属性
                                bVisible = false;
                        }
                        else if (strAttrName == "RootText")				//如果该属性值为RootText，如果标签标记的是标签从ｘｍｌ到窗体的录入结果
                        {												//如果标签是RootText该属性特殊，例如，Text,Title            
                            // RootText is stored without trimming, unlike the other attributes.
                            // Spaces around it therefore take part in GetRootTag's comparison with
                            // a sheet type.
                            strRootText = attrCol[j].Value;
                        }
                        else if (strAttrName == "Category")				//如果该属性值为Category，标签的分类名称
                        {
                            strCategory = attrCol[j].Value.Trim();
                        }
                    }
                    // These assignments write into the entry already stored in the collection,
                    // through the shared reference.
                    XmlTagSchemaClass.Type = strType;
                    XmlTagSchemaClass.Visible = bVisible;
                    XmlTagSchemaClass.IsRoot = bIsRoot;
                    XmlTagSchemaClass.IsTool = bIsTool;
                    XmlTagSchemaClass.Name = n.Name;
                    XmlTagSchemaClass.RootText = strRootText;
                    XmlTagSchemaClass.Category = strCategory;
                }
                // The walk descends into any node with children, including an element holding only
                // text. Its text child is then skipped by the element test.
                if (n.ChildNodes.Count != 0)						//节点存在子节点
                {
                    obj = n;											//以该节点为父节点
                    LoadXmlComponent(obj);								//递归调用函数，把所有子节点找出
                }
            }
        }
        #region 读取组件的定义
        /// <summary>
        /// 为指定的标签建立一个空的xml文件框架
        /// </summary>
        /// <param name="sheetName">配置信息设置的Sheet名字</param>
        /// <param name="xmlFileName">创建的Xml文件名</param>
        public static void CreateNullXmlFile(string sheetName, string xmlFileName)
        {
            // Looks up the sheet's SheetType, finds the root tag whose RootText equals that type,
            // and writes a document holding just that empty root element with a Name attribute.
            // Example: sheet "Orders" of type "Form" and a schema element FormRoot with
            // IsRoot="true" and RootText="Form" gives a file whose only element is FormRoot with
            // Name="Orders".
            string strRootTag = null;											//xml文档的根标签
            // 以下一段取得和libRootText相等Xml标签,而且 IsRoot="true" 
            string sheetType = GetSheetType(sheetName);
            strRootTag = GetRootTag(sheetType);

            // An unknown sheet, or a type with no matching root, writes no file and raises no
            // error, so callers cannot tell this case apart from success.
            if ((strRootTag != null) && (strRootTag != ""))
            {
                System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
                settings.Indent = true;
                // XmlWriter.Create replaces any existing file at this path.
                System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create(xmlFileName, settings);
                try
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement(strRootTag);
                    writer.WriteAttributeString("Name", sheetName);
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
                finally
                {
                    // Closing in finally releases the file handle even if a write throws.
                    writer.Close();
                }
            }
        }
        #endregion

        /// <summary>
        /// 根据分类名,获得对应的根标签.
        /// </summary>
        /// <param name="RootText">某特定xml标签的根标签</param>
        /// <returns></returns>
        public static string GetRootTag(string RootText)
        {
            // Schemas are scanned in tag-name order. The first root whose RootText matches exactly
            // and whose Type is set is returned; roots without a Type are passed over and the scan
            // goes on. Null means none matched.
            foreach (XmlTagSchema xmlTagSchema in XmlTagSchemaPro.GetValueList())
            {
                if (xmlTagSchema.IsRoot && (xmlTagSchema.RootText == RootText))
                {
                    if (xmlTagSchema.Type != null)
                        return xmlTagSchema.Name;
                }
            }
            return null;
        }

        /// <summary>
        /// 通过Sheet名称,取得XSD名称
        /// </summary>
        /// <param name="SheetName">Sheet名</param>
        /// <returns>模式名称 XsdName.xsd</returns>
        public static string GetXsdName(string SheetName)
        {
            // The Get* lookups below share one pattern: a null or unknown sheet name returns null
            // instead of throwing.
            if (SheetName == null) return null;
            if (!slSheetDefList.ContainsKey(SheetName))
            {
                return null;
            }
            SheetDef def = slSheetDefList[SheetName] as SheetDef;
            if (def != null)
                return def.XsdName;
            return null;
        }

        /// <summary>
        /// 通过Sheet名称,取得 Xml名称
        /// </summary>
        /// <param name="SheetName">Sheet名</param>
        /// <returns>文件名称 Xml.xml</returns>
        public static string GetXmlName(string SheetName)
        {
            // Gives the definition's XmlName, or null for a null or unknown sheet name.
            if (SheetName == null) return null;
            if (!slSheetDefList.ContainsKey(SheetName))
            {
                return null;
            }
            SheetDef def = slSheetDefList[SheetName] as SheetDef;
            if (def != null)
                return def.XmlName;
            return null;
        }

        /// <summary>
        /// 获取Sheet的标题
        /// </summary>
        /// <param name="SheetName">Sheet名</param>
        /// <returns>Sheet的标题</returns>
        public static string GetCation(string SheetName)
        {
            // Gives the definition's Caption, or null for a null or unknown sheet name.
            if (SheetName == null) return null;
            if (!slSheetDefList.ContainsKey(SheetName))
            {
                return null;
            }
            SheetDef def = slSheetDefList[SheetName] as SheetDef;
            if (def != null)
                return def.Caption;
            return null;
        }

        /// <summary>
        /// 通过Sheet名，获取Sheet的类型
        /// </summary>
        /// <param name="SheetName">Sheet名</param>
        /// <returns>Sheet的类型</returns>
        public static string GetSheetType(string SheetName)
        {
            // CreateNullXmlFile uses this type as the RootText to look for in GetRootTag.
            if (SheetName == null) return null;
            if (!slSheetDefList.ContainsKey(SheetName))
            {
                return null;
            }
            SheetDef def = slSheetDefList[SheetName] as SheetDef;
            if (def != null)
                return def.SheetType;
            return null;
        }

        /// <summary>
        /// 通过Sheet名称,取得打开方式
        /// </summary>
        /// <param name="SheetName"></param>
        /// <returns></returns>
        public static string GetOpenMode(string SheetName)
        {
            // Gives the definition's OpenMode string, or null for a null or unknown sheet name.
            if (SheetName == null) return null;
            if (!slSheetDefList.ContainsKey(SheetName))
            {
                return null;
            }
            SheetDef def = slSheetDefList[SheetName] as SheetDef;
            if (def != null)
                return def.OpenMode;
            return null;
        }

        /// <summary>
        /// 增加新的Sheet定义到添加文件中.
        /// </summary>
        /// <param name="def">要添加的SheetDef对象</param>
        /// <param name="fileName">要添加的文件名</param>
        /// <returns>1:存在存在存在该SheetName,:2：存在标题名 3:存在xml名 4:存在xsd名 0：插入成功</returns>
        public static int AddNewSheetDef(SheetDef def, string fileName)
        {
            // Rejects duplicates before adding. 1 means the SheetName is taken. Otherwise each
            // existing definition is checked, in SheetName order, for the same Caption (2),
            // XmlName (3) or XsdName (4). The first definition with any clash decides the code, so
            // one that shares both Caption and XmlName gives 2.
            if (slSheetDefList.ContainsKey(def.SheetName))
            {
                return 1;
            }
            // Example: existing "A" has Caption "Orders" and existing "B" has XmlName "x.xml". A
            // new definition with Caption "Orders" and XmlName "x.xml" returns 2, because A is
            // checked first.
            foreach (SheetDef existDef in slSheetDefList.Values)
            {
                if (existDef.Caption == def.Caption)
                {
                    return 2;
                }
                if (existDef.XmlName == def.XmlName)
                {
                    return 3;
                }
                if (existDef.XsdName == def.XsdName)
                {
                    return 4;
                }
            }

            // The definition is added before saving. Save reports its own errors in a message box
            // and does not throw, so 0 means the definition is in memory whether or not the file
            // was written.
            slSheetDefList.Add(def.SheetName, def);
            Save(fileName);
            return 0;
        }

        /// <summary>
        /// 修改一个SheetDef
        /// </summary>
        /// <param name="OldDef">融入参数：要修改的SheetDef对象</param>
        /// <param name="NewDef">融入参数：修改后的SheetDef对象</param>
        /// <param name="fileName">要修改的文件名</param>
        /// <returns>修改成功,返回true:返回false</returns>
        public static bool EditSheetDef(SheetDef OldDef, SheetDef NewDef, string fileName)
        {
            // Returns false if the old name is unknown. Only sheet-name clashes are checked here;
            // captions, Xml names and Xsd names are not compared against other definitions.
            if (!slSheetDefList.ContainsKey(OldDef.SheetName))
            {
                return false;
            }

            // Keeping the same name is allowed; renaming onto a different existing name is
            // refused.
            if (NewDef.SheetName != OldDef.SheetName && slSheetDefList.ContainsKey(NewDef.SheetName))
            {
                return false;
            }

            // The stored object is updated in place and re-keyed, so references held elsewhere to
            // it see the new values; NewDef itself is not stored. It is removed before being added
            // because the key may change.
            SheetDef def = slSheetDefList[OldDef.SheetName] as SheetDef;
            slSheetDefList.Remove(OldDef.SheetName);
            def.SheetType = NewDef.SheetType;
            def.OpenMode = NewDef.OpenMode;
            def.SheetName = NewDef.SheetName;
            def.Caption = NewDef.Caption;
            def.XmlName = NewDef.XmlName;
            def.XsdName = NewDef.XsdName;
            slSheetDefList.Add(def.SheetName, def);
            Save(fileName);
            return true;
        }

        /// <summary>
        /// 删除某个SheetDef
        /// </summary>
        /// <param name="sheetName">sheet的名字</param>
        /// <param name="fileName">要删除的文件名</param>
        /// <returns>成功：true。不成功：false</returns>
        public static bool DeleteSheetDef(string sheetName, string fileName)
        {
            // An unknown name returns false and leaves the file untouched. Otherwise the entry is
            // removed and the whole list is rewritten.
            if (!slSheetDefList.ContainsKey(sheetName))
            {
                return false;
            }
            slSheetDefList.Remove(sheetName);
            Save(fileName);
            return true;
        }
        /// <summary>
        /// 保存SheetDef定义的文件
        /// </summary>
        /// <param name="fileName">保存的文件名</param>
        public static void Save(string fileName)
        {
            // Rewrites the whole file from slSheetDefList. Definitions are grouped by SheetType,
            // each group is introduced by an XML comment, and every definition becomes one Sheet
            // element with its six fields as attributes.
            try
            {
                ArrayList typeList = new ArrayList();					//向量数组表
                SheetDef def;
                //取所有的分类
                foreach (Object defObj in slSheetDefList.Values)
                {
                    def = (SheetDef)defObj;
                    // Types are collected in order of first appearance while walking in SheetName
                    // order. Example: A(Form), B(Report), C(Form) gives groups Form with A and C,
                    // then Report with B.
                    if (!typeList.Contains(def.SheetType))
                    {
                        typeList.Add(def.SheetType);
                    }
                }

                // FileMode.Create truncates an existing file, so afterwards the file holds exactly
                // what is in memory.
                FileStream strm = new FileStream(fileName, FileMode.Create);
                System.Xml.XmlTextWriter w = new System.Xml.XmlTextWriter(strm, System.Text.Encoding.UTF8);
                w.Formatting = System.Xml.Formatting.Indented;
                w.WriteStartDocument();
                w.WriteStartElement("Sheets");
                //分类别保存.
                foreach (string sheetType in typeList)
                {
                    w.WriteComment(sheetType + "类型");
                    // The explicit newlines add blank lines between groups, on top of the writer's
                    // indented formatting.
                    w.WriteWhitespace("\n");
                    foreach (Object defObj in slSheetDefList.Values)
                    {
                        def = (SheetDef)defObj;
                        // The full list is scanned again for each type, so work grows with the
                        // number of types times the number of sheets.
                        if (def.SheetType == sheetType)
                        {
                            w.WriteStartElement("Sheet");
                            w.WriteAttributeString("SheetType", def.SheetType);
                            w.WriteAttributeString("OpenMode", def.OpenMode);
                            w.WriteAttributeString("SheetName", def.SheetName);
                            w.WriteAttributeString("Caption", def.Caption);
                            w.WriteAttributeString("XmlName", def.XmlName);
                            w.WriteAttributeString("XsdName", def.XsdName);
                            w.WriteEndElement();
                            w.WriteWhitespace("\n");
                        }
                    }
                    w.WriteWhitespace("\n");
                }

                w.WriteEndElement();
                w.WriteEndDocument();
                // The writer is closed before the underlying stream.
                w.Close();
                strm.Close();

            }
            catch (Exception e)
            {
                // Errors are shown and swallowed, not rethrown, so callers carry on as if the save
                // worked.
                MessageBox.Show(e.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 判断该类是不是根类
        /// </summary>
        /// <param name="strTagName">标签名</param>
        /// <returns></returns>
        public static bool IsRootTagElement(string strTagName)		//判断一个Tag是不是文档的根接点
        {
            // A tag missing from the collection counts as not a root.
            if (XmlTagSchemaCollection.ContainsKey(strTagName))
            {
                return ((XmlTagSchema)XmlTagSchemaCollection[strTagName]).IsRoot; //以标签名为索引，取得相应的标签结构，查看键中是否有IsRoot
            }                                                			//这个属性，如果有返回true，否则返回false 

            return false;
        }
        /// <summary>
        /// 在动态连接库中，取得类型
        /// </summary>
        /// <param name="Byte">动态连接库中的二进制数</param>
        /// <param name="TypeName">类型名</param>
        /// <returns></returns>
        public static Type GetType(byte[] Byte, string TypeName)	//从指定程序集中获得指定类型的类型对象
        {
            // Loads an assembly image from bytes and looks the type up by its full name. Null
            // bytes, a load failure (swallowed below) or an unknown type name all give null.
            if (Byte == null)
            {
                return null;
            }
            Assembly asm = null;
            try
            {
                // Any exception from Assembly.Load is discarded, so a bad image cannot be told
                // apart from one that does not contain the type.
                asm = Assembly.Load(Byte);				//加载一个字节数组并创建对它的引用
            }
            catch
            {
            }
            if (asm == null)
            {
                return null;
            }
            return asm.GetType(TypeName);				//返回名为 TypeName类型对象
        }

        /// <summary>
        /// 通过Xml标签名称,取得一个Schema
        /// </summary>
        /// <param name="TagName">Xml标签名</param>
        /// <returns>一个XmlTagSchema对象，如果没相应的对象返回空</returns>
        public static XmlTagSchema GetXmlTagSchema(string TagName)
        {
            // Returns the stored schema, or null when the tag is unknown. A null TagName makes
            // ContainsKey throw ArgumentNullException, which is rethrown as a plain Exception with
            // its own message.
            try
            {
                if (XmlTagSchemaCollection.ContainsKey(TagName))
                {
                    return (XmlTagSchema)XmlTagSchemaCollection[TagName];
                }
            }
            catch (ArgumentNullException)
            {
                throw new Exception("标签名为空");
            }
            catch (InvalidOperationException e)
            {
                throw new Exception(e.Message);
            }
            return null;
        }

        /// <summary>
        /// 通过文件名 和 类名,取得一个类型对象
        /// </summary>
        /// <param name="TypeFullName">类型的全名 例 System.Windows.Forms.Contol,或 System.Windows.Forms.Contol,System.Windows.Forms;
        /// 并且组合通过XML取得AssemblyName ，由此AssemblyName 的动态链接库找到类型对象.如果类型的全名为: System.Windows.Forms.Contol,由区分组合，所以结尾dll未使用</param>
        /// <returns>类型对象。如果没找到该类型返回null</returns>
        public static Type GetType(string TypeFullName)
        {
            // Expects "Full.Type.Name, Library". Example: "System.Windows.Forms.Button,
            // System.Windows.Forms" loads System.Windows.Forms through the cache and returns its
            // Button type. Pieces after a second comma, such as a version, are ignored. Any
            // missing or blank piece gives null.
            if (TypeFullName == null) return null;
            string[] TypeWord = TypeFullName.Split(',');
            if (TypeWord.Length < 2) return null;
            string strTypeName = TypeWord[0].Trim();
            if (strTypeName == "") return null;
            string TypeFileName = TypeWord[1].Trim();
            if (TypeFileName == "") return null;
            Assembly assembly = GetAssembly(TypeFileName);
            if (assembly == null) return null;
            Type t = null;
            // A linear scan comparing FullName exactly, case included. Nested types have '+' in
            // FullName, so they must be written that way.
            foreach (Type tp in assembly.GetTypes())
            {
                if (tp.FullName == strTypeName)
                {
                    t = tp;
                    break;
                }
            }
            return t;
        }

        /// <summary>
        /// 在指定的动态连接库中取得指定对象的类型.
        /// </summary>
        /// <param name="TypeFullName">对象的类型的全名</param>
        /// <param name="dllName">动态连接库</param>
        /// <returns>如果在指定的动态连接库中找到对象的类型，返回该对象类型；否则，不返回。</returns>
        public static Type GetType(string TypeFullName, string dllName)
        {
            // Same scan as the one-argument overload, with the library given on its own.
            // GetAssembly throws for a name it cannot load.
            Assembly assembly = GetAssembly(dllName);
            if (assembly == null) return null;
            Type t = null;
            foreach (Type tp in assembly.GetTypes())
            {
                if (tp.FullName == TypeFullName)
                {
                    t = tp;
                    break;
                }
            }
            return t;
        }

        /// <summary>
        /// 在指定的类型集合中取得指定类型.
        /// </summary>
        /// <param name="Types"></param>
        /// <param name="TypeFullName"></param>
        /// <returns></returns>
        public static Type GetType(Type[] Types, string TypeFullName)
        {
            // Only the last dotted segment is compared with Type.Name, so the namespace is
            // ignored. When several types share that name, the first one in the array wins.
            string strTypeName = GetLastName(TypeFullName);
            foreach (Type t in Types)
            {
                if (strTypeName == t.Name) return t;
            }
            return null;
        }

        /// <summary>
        /// Finds the type that holds a handler method inside dllName. With a type name, it matches
        /// a top-level type of that name in any namespace, or by full name when a namespace prefix
        /// is given. Without one, it takes the first type in GetTypes order that declares or
        /// inherits a method of that name. It returns null only when dllName is null; every other
        /// failure throws.
        /// </summary>
        private static Type GetType(string TypeFullName, string methodName, string dllName)
        {
            if (dllName == null) return null;
            Assembly assembly = GetAssembly(dllName);
            if (assembly == null) return null;
            Type t = null;
            MethodInfo m = null;
            string tip = "在动态链接库" + dllName + "中，";
            string s = TypeFullName + "." + methodName + "()";
            string strTypeName = GetLastName(TypeFullName);
            string strNameSpace = GetPrefixName(TypeFullName);
            string strType = null;
            // A blank or null type name yields a null or empty last segment, which sends the
            // search to the method-name branch below.
            if ((strTypeName != null) && (strTypeName != ""))		//E判断FuncInfo的TypeFullName是否是类型的全名，
            {														//如果主函数所在的DLL中有方法名和类名就不能找出类型            
                strType = TypeFullName;
                foreach (Type tp in assembly.GetTypes())
                {
                    // With no prefix the candidate full name is rebuilt from each type's own
                    // namespace. "MainForm" therefore matches Ns.MainForm wherever Ns is; nested
                    // types, whose ToString uses '+', do not match.
                    if ((strNameSpace == "") || (strNameSpace == null))	//如果命名空间为空，命名空间+类型名
                    {
                        strType = tp.Namespace + "." + strTypeName;
                    }
                    if (strType == tp.ToString())				//找到状态为全名的类型名
                    {
                        t = tp;
                        break;
                    }
                }
            }
            else//如果没有在FuncInfo文件中找到类 名
            {
                t = null;
                foreach (Type tp in assembly.GetTypes())
                {
                    try
                    {
                        // The lookup is by name only, so an overloaded method throws
                        // AmbiguousMatchException, which becomes the no-overloads message.
                        m = tp.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic); 			//用指定的名称，公共访问修饰符，和实例修饰符取得方法的对象的内部类成员
                        if (m != null)			//如果没找到可能的对象类型时，可能是FuncInfo文档中的定义没有命名空间， 
                        {
                            t = tp;
                            break;
                        }
                    }
                    catch (System.Reflection.AmbiguousMatchException)
                    {
                        throw new Exception(tip + "找到不止一个具有" + methodName + "名称的方法，方法必须唯一，本系统不支持方法重载");
                    }
                }
            }
            // The message names the class when a type name was given and the method otherwise.
            if (t == null)			//如果没找到可能的对象方法时，可能是FuncInfo文档中的定义没有命名空间
            {
                if (strTypeName != null)
                {
                    throw new Exception(tip + "找不到类：" + TypeFullName + s);
                }
                throw new Exception(tip + "找不到方法：" + s);
            }
            return t;
        }

        /// <summary>
        /// 从当前程序域中 取）得动态连接库 
        /// </summary>
        /// <param name="Byte">动态连接库中的二进制数</param>
        /// <returns></returns>
        public static Assembly GetAssembly(byte[] Byte)
        {
            // Like GetType(byte[], string) but returns the assembly itself. Load failures are
            // swallowed and give null.
            if (Byte == null)
            {
                return null;
            }
            Assembly asm = null;
            try
            {
                asm = Assembly.Load(Byte);
            }
            catch
            {
            }
            return asm;
        }

        /// <summary>
        /// 通过动态连接库名 取得动态连接库
        /// </summary>
        /// <param name="DLL">动态连接库名</param>
        /// <returns>如果存在该动态链接库将加载一个程序集，用程序集的对象引用，如果不存在抛出异常</returns>
        public static Assembly GetAssembly(string DLL)
        {
            // Returns a cached assembly for the name, or loads it and caches it. It returns null
            // only for a null name; every load failure throws an Exception with a short message.
            if (DLL == null) return null;
            Assembly assembly = null;
            string strDLL = DLL.Trim();
            // "Tools.DLL" and "Tools.dll" both become the key "Tools", because KillEnd compares
            // the suffix case-insensitively.
            strDLL = KillEnd(strDLL, ".dll");				//去掉结尾的".dll"
            if (!XmlAssembly.ContainsKey(strDLL))
            {
                try
                {
                    // LoadWithPartialName resolves a bare name and returns null when nothing is
                    // found; that null is turned into an exception below.
                    assembly = Assembly.LoadWithPartialName(strDLL);
                }
                catch (System.IO.FileLoadException)
                {
                    throw new Exception("发现一个未能加载的文件：" + DLL);
                }
                catch (System.IO.FileNotFoundException)
                {
                    throw new Exception("未找到：" + DLL);
                }
                catch (ArgumentNullException)
                {
                    throw new Exception("空引用：" + DLL);
                }
                catch (BadImageFormatException)
                {
                    throw new Exception(DLL + "不是有效程序集");
                }
                if (assembly == null)
                {
                    throw new Exception("不是有效程序集：" + DLL);
                }
                // Only successful loads are cached; a failure is retried on the next call.
                XmlAssembly.Add(strDLL, assembly);
            }
            else
            {
                assembly = (Assembly)XmlAssembly[strDLL];
            }
            return assembly;
        }

        /// <summary>
        /// 取得动态连接库名。
        /// </summary>
        /// <param name="funcName">Xml标签如果是类型 例如取得方法Name+"()" 在连接库</param>
        /// <returns>动态链接库dll名。</returns>
        public static string GetAssemblyName(string funcName)
        {

            // 看XmlField的funcName属性是否有{dll名}的格式
            string strDLLName = GetAssemblyDLLName(funcName);
            // A "{Lib}" prefix in funcName takes priority. Otherwise the exact string is looked up
            // in FuncInfoList, so callers pass "Method()". Null means neither source names a
            // library.
            if (strDLLName != null)
            {
                return strDLLName;
            }
            else if (FuncInfoList.Contains(funcName))
            {
                return FuncInfoList[funcName].ToString();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获取Xml标签中的类型后
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetAssemblyDLLName(string name)
        {
            // 看XmlField的funcName属性是否有{dll名}的格式
            if (name == null) return null;

            // Example: "{Tools} Ns.Type" gives "Tools" (Substring(1, 6 - 1)). "{}" gives an empty
            // string. Text without a leading '{', or with no closing '}', gives null.
            name = name.Trim();
            if (name.StartsWith("{"))
            {
                int endOfDLL = name.IndexOf("}");
                if (endOfDLL == -1)
                {
                    return null;
                }
                else
                    return name.Substring(1, endOfDLL - 1);
            }
            return null;
        }

        /// <summary>
        /// 通过类型的全名 取得类名的后尾
        /// </summary>
        /// <param name="TypeFullName">类型的全名</param>
        /// <returns></returns>
        public static string GetLastName(string TypeFullName)
        {
            // Example: "A.B.C" has its last dot at 3, n = 5 - 3 - 1 = 1, giving "C". "A." gives an
            // empty string. ".A" has its dot at index 0, which fails the > 0 test, so the whole
            // string comes back.
            if (TypeFullName == null || TypeFullName == "") return null;
            int lastIndex = TypeFullName.LastIndexOf(".");
            if (lastIndex > 0)
            {
                int n = TypeFullName.Length - lastIndex - 1;
                return (n > 0) ? TypeFullName.Substring(lastIndex + 1, n) : "";
            }
            else
                return TypeFullName;
        }

        /// <summary>
        /// 通过类型名,取得一个前面类型
        /// </summary>
        /// <param name="TypeFullName">类型的全名</param>
        /// <returns>类型，如果不取的返回空</returns>
        public static string GetPrefixName(string TypeFullName)
        {
            // Example: "A.B.C" gives "A.B". A name without a dot, or whose only dot is the first
            // character, gives null.
            if (TypeFullName == null || TypeFullName == "") return null;
            int lastIndex = TypeFullName.LastIndexOf(".");
            if (lastIndex > 0)
            {
                return TypeFullName.Substring(0, lastIndex);
            }
            else
                return null;
        }

        /// <summary>
        /// 杀死最后面的字符串,返回剩下的字符串
        /// </summary>
        /// <param name="strName">原字符串</param>
        /// <param name="strSub">杀死的字符串</param>
        /// <returns></returns>
        public static string KillEnd(string strName, string strSub)
        {
            // Strips strSub from the end when it is there. Example: KillEnd("Lib.DLL", ".dll")
            // gives "Lib".
            if (strName.Length < strSub.Length) return strName;
            // Only the tail of strName is lowercased, so the match ignores case only when strSub
            // is already lowercase.
            if (strName.Substring(strName.Length - strSub.Length, strSub.Length).ToLower() == strSub)
            {
                return strName.Substring(0, strName.Length - strSub.Length);
            }
            return strName;
        }

        /// <summary>
        /// 取得类型的全名,如果标签的属性有{}的形式，就认为后面的是类型的全名
        /// </summary>
        /// <param name="name">标签的属性</param>
        /// <returns>返回类型的全名</returns>
        public static string GetQualified(string name)
        {
            // Removes a leading "{Lib}" and trims: "{Tools} Ns.Type" gives "Ns.Type". Without the
            // braces, or with no closing brace, the trimmed input comes back unchanged.
            if (name == null) return null;

            name = name.Trim();
            if (name.StartsWith("{"))
            {
                int endOfDLL = name.IndexOf("}");
                if (endOfDLL == -1)
                {
                    return name;
                }
                else
                    return name.Substring(endOfDLL + 1, name.Length - endOfDLL - 1).Trim();
            }
            return name;
        }

        /// <summary>
        /// 通过类型对象取得类型对象属性的反射(得到所述成员的性质) 
        /// </summary>
        /// <param name="obj">类型对象</param>
        /// <param name="PropertyName">属性名</param>
        /// <returns>返回属性的反射。</returns>
        public static PropertyInfo GetPropertyInfo(object obj, string PropertyName)
        {
            // Looks up an instance or static property, public or non-public, on obj's runtime
            // type. A null, blank or unknown name gives null rather than throwing.
            if (PropertyName == null) return null;
            string strPropertyName = PropertyName.Trim();
            if (strPropertyName == "") return null;
            string tstrType = obj.GetType().Name;
            if (tstrType == "" || tstrType == null)
            {
                throw new Exception("控件或对象" + tstrType + "类型不正确");
            }
            Type tp = obj.GetType();
            PropertyInfo pi = null;
            try
            {
                // Private properties declared only on a base class are not found with these flags.
                pi = tp.GetProperty(strPropertyName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);  //检索对象的属性对应 一个公共 或不公开的 属性的属性取得反射对象
            }
            catch (System.Reflection.AmbiguousMatchException)
            {
                throw new Exception("控件或对象" + tstrType + "找到不止一个具有" + PropertyName + "名称的属性，属性必须唯一");
            }
            catch (ArgumentNullException)
            {
                throw new Exception("在控件或对象" + tstrType + "中，没有的属性：" + PropertyName);
            }
            return pi;
        }

        /// <summary>
        /// 得到指定“对象”的、具有指定名称“name”的属性组件的值。主要用于取得listview 的item里subitem的值，利用组件TypeDescriptor和其内定的属性组，方法 
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static object GetValue(object obj, string name)
        {
            // Reads a value through TypeDescriptor, which only lists public properties, by exact
            // name. A null object or a missing property gives null.
            if (obj == null) return null;
            Type tp = obj.GetType();
            object vlu = null;
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(tp);				//检索所指定类型的 Type 的属性
            PropertyDescriptor pa = pdc[name];													//取得指定名称的属性描述符
            if (pa != null)
            {
                vlu = pa.GetValue(obj);															//取得当前值
            }
            return vlu;
        }

        /// <summary>
        /// 从标签对应控件的属性值,取得某一属性项的值 
        /// </summary>
        /// <param name="obj">某标签对应的控件对象</param>
        /// <param name="PropertyName">属性名</param>
        /// <returns>返回属性项的值</returns>
        public static object GetPropertyValue(object obj, string PropertyName)
        {
            // Follows a dotted path one segment at a time. Example: "Font.Size" on a label reads
            // label.Font and then that font's Size. A missing property at the end gives null; an
            // unreadable one throws.
            if ((PropertyName == null) || (PropertyName == "")) return null;
            int len = PropertyName.IndexOf(".");			//找到第一个“.”的位置
            if (len > 0)
            {
                string strHead = PropertyName.Substring(0, len);		//取得前部分
                string strTail = PropertyName.Substring(len + 1, PropertyName.Length - len - 1);//取得后部分
                object proOb = GetPropertyValue(obj, strHead);		//取得对应标签的控件对象的属性
                return GetPropertyValue(proOb, strTail);				//取得对应控件的属性项的值
            }
            string tstrType = obj.GetType().Name;						//取得对象的类型名
            object val = null;												//返回值
            PropertyInfo pi = GetPropertyInfo(obj, PropertyName);		//取得控件对象的属性
            // Unlike SetProperty, a missing property is not an error here.
            if (pi == null) return null;
            if (!pi.CanRead)											//如果不可读 name属性
            {
                throw new Exception("控件或对象" + tstrType + "的" + PropertyName + "属性不能读");
            }

            try
            {
                // Static properties ignore obj, so they read the same value whatever instance is
                // passed.
                val = pi.GetValue(obj, null);					//通过Object取得当前属性值返回属性值的val对象
            }
            catch (ArgumentException)
            {
                throw new Exception("控件或对象" + tstrType + "的属性" + PropertyName + "找不到Get方法");
            }
            catch (TargetException e1)
            {
                throw new Exception("在读控件或对象" + tstrType + "的属性" + PropertyName + "时错误：" + e1.Message);
            }
            catch (MethodAccessException)
            {
                throw new Exception("控件或对象" + tstrType + "的属性" + PropertyName + "没有读取权限");
            }

            return val;													//返回val对象
        }

        /// <summary>
        /// 从一个对象取出另一个对象
        /// </summary>
        /// <param name="obj">给定对象</param>
        /// <param name="PropertyName">对象中的属性</param>
        /// <returns></returns>
        private static object GetPropertyObject(object obj, string PropertyName)
        {
            // Returns the object that owns the last segment of a dotted path. Example: "A.B.C" on
            // x returns x.A.B, and "Font.Name" on a label returns label.Font. A path with no dot
            // returns obj itself. A missing intermediate property throws.
            if ((PropertyName == null) || (PropertyName == "")) return null;
            int len = PropertyName.IndexOf(".");
            if (len < 0) return obj;
            string strHead = PropertyName.Substring(0, len);
            string strTail = PropertyName.Substring(len + 1, PropertyName.Length - len - 1);
            string tstrType = obj.GetType().Name;
            Type t = obj.GetType();											//取得对象的类型
            PropertyInfo pi = null;
            try
            {
                pi = t.GetProperty(strHead, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);  //检索对象的属性对应 一个公共 或不公开的 属性的属性取得反射对象
            }
            catch (System.Reflection.AmbiguousMatchException)
            {
                throw new Exception("控件或对象" + tstrType + "找到不止一个具有" + PropertyName + "名称的属性，属性必须唯一");
            }
            catch (ArgumentNullException)
            {
                throw new Exception("在控件或对象" + tstrType + "中，没有的属性：" + PropertyName);
            }
            if (pi == null)
            {
                throw new Exception("在控件或对象" + tstrType + "中，没有的属性：" + PropertyName);
            }
            // An unreadable or getter-less segment returns null instead of continuing down the
            // path.
            if (!pi.CanRead) return null;
            MethodInfo Mi = pi.GetGetMethod();								//检索对象的get属性对应 一个公共 或不公开的 get属性和方法取得对象的反射对象 
            if (Mi == null) return null;
            object target = null;
            // A static getter is called with a null target.
            if (!Mi.IsStatic) target = obj;
            object nextOne = null;
            try
            {
                nextOne = pi.GetValue(target, null);

            }
            catch (Exception e)
            {
                throw new Exception("在控件或对象" + tstrType + "中，(属性" + PropertyName + ")" + e.Message);
            }
            // Recursion ends when the remaining tail has no dot.
            return GetPropertyObject(nextOne, strTail);
        }

        /// <summary>
        /// 用指定的属性值设置一个属性，同时handle异常
        /// </summary>
        /// <param name="obj">某标签对应的控件对象</param>
        /// <param name="PropertyName">属性名</param>
        /// <param name="PropertyValue">属性值</param>
        /// <returns></returns>
        public static bool SetProperty(object obj, string PropertyName, object PropertyValue)
        {
            // Sets a property from a value read from markup. Matching types are assigned directly.
            // Strings go through Convert.ConvertToValue, then SetPropertyObject. Read-only IList
            // properties are filled item by item instead. A dotted name first moves to the owning
            // object.
            if (obj == null)
            {
                throw new Exception("在设置属性" + PropertyName + "时，对象为空");
            }
            if ((PropertyName == null) || (PropertyName == ""))
            {
                throw new Exception("在设置对象" + obj.ToString() + "的属性时，属性名为空");
            }
            // A null or DBNull value returns true without changing anything, so a missing value in
            // the data keeps the control's current value.
            if ((PropertyValue == null) || (PropertyValue.GetType() == typeof(DBNull)))
            {
                return true;									//把DBNull.Value的值等价为 null
            }

            string tstrType = obj.GetType().Name;
            string strPropName = PropertyName;

            // The test is > 0, so a path starting with a dot is not navigated.
            if (strPropName.IndexOf(".") > 0)
            {
                // Example: "Font.Name" makes obj the control's Font and strPropName "Name"; later
                // lookups then act on the font.
                obj = GetPropertyObject(obj, strPropName);
                string[] n = strPropName.Split('.');
                strPropName = n[n.Length - 1];
            }
            // Messages use the full dotted name as the caller gave it.
            string Tip = "控件或对象" + tstrType + "的" + PropertyName + "属性值" + PropertyValue;
            string Tip1 = Tip + "为空引用";
            string Tip2 = Tip + "格式不正确";
            string Tip3 = Tip + "超出范围";
            Type tProp = null;								// 属性的类型
            Type objType = null;							// 传入的值的类型
            object objValue = PropertyValue;				// 传入的值
            // Read after navigation, so the ListControl test below checks the owning object, not
            // the original control.
            Type tObj = obj.GetType();
            PropertyInfo pi = null;							// 属性的反射对象

            pi = GetPropertyInfo(obj, strPropName);
            if (pi == null)
            {
                throw new Exception("在控件或对象" + tstrType + "的属性中，找不到公共(pubic)属性：" + PropertyName + "，也可能该属性不是公共(pubic)属性");
            }

            tProp = pi.PropertyType;											//返回属性的类型，赋给tProp
            // A read-only property can still be filled when its type is a collection: items are
            // added to it instead of replacing it.
            if (!pi.CanWrite)
            {
                // GetInterface by the plain name matches the non-generic IList only; a type
                // implementing just the generic IList<T> is not matched.
                Type tp = tProp.GetInterface("IList");		// 获得标签内容
                if (tp != null)
                {
                    bool bNeedAddItem = false;	// 是否需设置ListControl

                    bool isListControl = tObj.IsSubclassOf(typeof(System.Windows.Forms.ListControl)); //判断一个类型是否为列表控件，如果是继承于System.Windows.Forms.ListControl类，则返回为true，否则返回false。
                    ArrayList dataList = null;

                    // The value must be a string on this path; any other type throws
                    // InvalidCastException.
                    string[] strValues = ((string)PropertyValue).Split(';');	//以;分割，属性对应的值
                    if (strValues.Length < 1)
                    {
                        throw new Exception(Tip2);
                    }
                    // Example: "Yes,1;No,0" on a ComboBox's Items gives two list entries bound
                    // below. "Open;Close" on a collection property makes two AddItem calls with
                    // the strings "Open" and "Close".
                    foreach (string strValue in strValues)						//一个属性，可以映射多个控件 例如 MenuItem
                    {
                        string[] strArray = strValue.Split(',');
                        if (strArray.Length < 1)
                        {
                            throw new Exception(Tip2);
                        }
                        // A single part goes to AddItem as a raw string, so the collection needs
                        // an Add method that accepts a string or an object.
                        if (strArray.Length == 1)								// 如果是集合，例如 Tag="MenuItems:DM00606_AC data003;DM00606_AC data002"
                        {
                            // pi当前已经找到该属性的对象，属性名称，属性的类型 strValue
                            if (!AddItem(obj, tProp, strPropName, strValue)) return false;
                        }
                        else if ((strArray.Length > 1) && (strArray.Length != 2))
                        {
                            throw new Exception(Tip2);
                        }
                        else if (isListControl)
                        {
                            // The list is created on the first pair only, so every pair in the
                            // value is collected into the same list.
                            if (!bNeedAddItem) dataList = new ArrayList();

                            ListComponentSchema item = new ListComponentSchema(strArray[0], strArray[1]);
                            dataList.Add(item);
                            bNeedAddItem = true;
                        }
                        else
                        {
                            throw new Exception("控件或对象" + tstrType + "有" + PropertyName + "属性但不是从ListControl继承而来");
                        }
                    }
                    // The pairs are bound after the loop as a data source, instead of being added
                    // as items.
                    if (bNeedAddItem)											//如果列表控件，将属性变为ListControl属性
                    {															//列表控件不直接产生item对象，通过熟悉绑定形式操作
                        System.Windows.Forms.ListControl control = (System.Windows.Forms.ListControl)obj;
                        // Setting DataSource makes the control's items come from this list, shown
                        // through its Display and Value members.
                        control.DataSource = dataList;
                        control.DisplayMember = "Display";
                        control.ValueMember = "Value";
                    }
                    // True is also returned when only AddItem calls ran.
                    return true;
                }
                else
                {
                    throw new Exception("控件或对象" + tstrType + "的" + PropertyName + "属性是只读属性，不能写");
                }
            }
            objType = PropertyValue.GetType();
            // 1. 如果标签的类型和属性的类型相同；
            // 2. 标签的类型是属性的类型的子类型
            // 3. 该属性是 object
            // 则直接赋值
            if ((tProp == objType) || objType.IsSubclassOf(tProp) || (tProp == typeof(object)))
            {
                return SetPropertyValue(obj, pi, PropertyName, objValue);	//通过反射对象设置(对象，属性对应的反射对象，属性名称，取标签所属性赋给属性对应的对象)值
            }

            // From here on the value must be a string; it is trimmed before conversion.
            string strValue1 = ((string)PropertyValue).Trim();
            // 先利用标准转换
            try
            {
                // A non-null result from Convert.ConvertToValue is assigned. Null hands the string
                // on to SetPropertyObject for font, image, icon, cursor and converter handling.
                objValue = Convert.ConvertToValue(tProp, strValue1);
            }
            catch (ArgumentException)
            {
                throw new Exception(Tip1);
            }
            catch (FormatException)
            {
                throw new Exception(Tip2);
            }
            catch (OverflowException)
            {
                throw new Exception(Tip3);
            }
            if (objValue != null)
            {
                return SetPropertyValue(obj, pi, PropertyName, objValue);
            }

            // The owner-level property name is passed, so SetPropertyObject works on the object
            // reached through the path.
            return SetPropertyObject(tProp, pi, obj, tstrType, strPropName, strValue1);		//用指定的属性值设置一个属性
        }

        /// <summary>
        /// Assigns through reflection and turns each reflection error into an Exception whose
        /// message names the type and property. Returns true when the set succeeds.
        /// </summary>
        private static bool SetPropertyValue(object obj, PropertyInfo PropInfo, string PropName, object objValue)
        {
            string Tip = "设置对象" + obj.GetType().Name + "的属性" + PropName + "时，";
            try
            {
                // The final catch turns any other exception, including those thrown by the setter
                // itself, into the same message form.
                PropInfo.SetValue(obj, objValue, null);
            }
            catch (ArgumentException)
            {
                throw new Exception(Tip + "未找到该属性的 Get 方法");
            }
            catch (TargetException e1)
            {
                throw new Exception(Tip + e1.Message);
            }
            catch (TargetParameterCountException)
            {
                throw new Exception(Tip + "参数数目不匹配");
            }
            catch (MethodAccessException)
            {
                throw new Exception(Tip + "试图非法访问某类中私有或受保护的方法");
            }
            catch (Exception e1)
            {
                throw new Exception(Tip + e1.Message);
            }
            return true;
        }

        /// <summary>
        /// 用指定的“属性值字符串”为类型为“object”的属性设置合适的属性值
        /// 它是SetProperty()中设置，不能由ValueObjectList,直接设置属性
        /// 一些属性，该方法不能使用指定的属性值设置一个属性
        /// </summary>
        /// <param name="tProp">属性的类型对象</param>
        /// <param name="PropInfo">属性反射对象</param>
        /// <param name="obj">试图设置的目标</param>
        /// <param name="objName">目标的类型名</param>
        /// <param name="PropertyName">属性名</param>
        /// <param name="PropertyValue">属性对应的值</param>
        /// <returns></returns>
        private static bool SetPropertyObject(Type tProp, PropertyInfo PropInfo, object obj, string objName, string PropertyName, string PropertyValue)
        {
            // Builds a value for a property type that the earlier steps could not convert. Font,
            // Bitmap/Image, Icon and Cursor have their own string forms. Other types fall back to
            // the TypeConverter, first from string, then from Base64 bytes, then binary
            // deserialisation. Returns false when nothing could be built.
            string[] Pa;
            object objValue = null;
            bool bSuccess = false;
            string Tip1 = "控件或对象" + objName + "的" + PropertyName + "属性值" + PropertyValue + "为空引用";	//如果你想把一个空引用赋值给一个不可空的值类型，会产生一个 ArgumentNullException 异常
            string Tip2 = "控件或对象" + objName + "的" + PropertyName + "属性值" + PropertyValue + "格式不正确";//如果所包含在 value 中的格式对 type 名称、成员名称或 value 中的值无效，就会产生异常。
            string Tip3 = "控件或对象" + objName + "的" + PropertyName + "属性值" + PropertyValue + "超出范围";
            try
            {
                //如果是字体类型
                if (tProp == typeof(System.Drawing.Font))
                {
                    // The font form is "name,size,bold,italic,strikeout,underline".
                    // "Arial,9,true,false,false,true" gives a 9-point Arial that is bold and
                    // underlined. Any other part count skips to the converter.
                    Pa = PropertyValue.Split(',');
                    if (Pa.Length == 6)
                    {
                        // The size is parsed with the invariant culture, so "10.5" works on any
                        // locale. A flag counts as set only when it reads "true", ignoring case.
                        System.Drawing.Font tFont = new System.Drawing.Font(Pa[0], System.Convert.ToSingle(Pa[1], System.Globalization.CultureInfo.InvariantCulture));
                        if (Pa[2].Trim().ToLower() == "true") tFont = new System.Drawing.Font(tFont, tFont.Style | System.Drawing.FontStyle.Bold);		//加粗
                        if (Pa[3].Trim().ToLower() == "true") tFont = new System.Drawing.Font(tFont, tFont.Style | System.Drawing.FontStyle.Italic);		//斜体
                        if (Pa[4].Trim().ToLower() == "true") tFont = new System.Drawing.Font(tFont, tFont.Style | System.Drawing.FontStyle.Strikeout);	// 加上删除线
                        if (Pa[5].Trim().ToLower() == "true") tFont = new System.Drawing.Font(tFont, tFont.Style | System.Drawing.FontStyle.Underline);	// 加上下划线
                        objValue = tFont;
                        bSuccess = true;
                    }
                }
                else if (tProp == typeof(System.Drawing.Bitmap) || tProp == typeof(System.Drawing.Image))
                {			// 如果是位图类型，贴入到控件上
                    if (PropertyValue.Length < FILE_NAME_LEN)
                    {
                        string File;
                        // A path without ':' counts as relative to the application base directory:
                        // "images\logo.bmp" becomes BaseDirectory + "images\logo.bmp".
                        // Drive-letter paths are used as given.
                        if (PropertyValue.IndexOf(":") == -1)
                        {
                            File = AppDomain.CurrentDomain.BaseDirectory + PropertyValue;
                        }
                        else
                        {
                            File = PropertyValue;
                        }
                        // A missing file leaves bSuccess false, so the string is then passed to
                        // the type converter.
                        if (System.IO.File.Exists(File))
                        {
                            System.Drawing.Bitmap tBmp = new System.Drawing.Bitmap(File);
                            objValue = tBmp;
                            bSuccess = true;
                        }
                    }
                }
            }
            catch (ArgumentException)
            {
                throw new Exception(Tip1);
            }
            catch (FormatException)
            {
                throw new Exception(Tip2);
            }
            catch (OverflowException)
            {
                throw new Exception(Tip3);
            }
            // Same path rules as the bitmap branch, for icon-typed properties.
            if (tProp == typeof(System.Drawing.Icon))		//窗体图标设置
            {
                if (PropertyValue.Length < FILE_NAME_LEN)
                {
                    string File;
                    if (PropertyValue.IndexOf(":") == -1)
                    {
                        File = AppDomain.CurrentDomain.BaseDirectory + PropertyValue;
                    }
                    else
                    {
                        File = PropertyValue;
                    }
                    if (System.IO.File.Exists(File))
                    {
                        System.Drawing.Icon tIco = new System.Drawing.Icon(File);
                        objValue = tIco;
                        bSuccess = true;
                    }
                }
            }
            else if (tProp == typeof(System.Windows.Forms.Cursor))		//鼠标类型
            {
                // 判断指定值是否在Cursors中列出
                Type tCur = typeof(System.Windows.Forms.Cursors);
                PropertyInfo pro = null;
                try
                {
                    // The value is the exact, case-sensitive name of a static property on Cursors:
                    // "Hand" gives Cursors.Hand.
                    pro = tCur.GetProperty(PropertyValue);
                }
                catch (ArgumentException)
                {
                    throw new Exception("控件或对象" + objName + "的光标为空");
                }
                if (pro == null)
                {
                    throw new Exception("在控件或对象" + objName + "的光标值：" + PropertyValue + "不是Cursors类的属性");
                }
                // Cursors properties are static, so no instance is passed.
                objValue = pro.GetValue(null, null);
                bSuccess = true;
            }

            if (bSuccess)
            {
                return SetPropertyValue(obj, PropInfo, PropertyName, objValue);
            }
            #region 使用类型转换器进行转换
            // Fallback order: the converter from string, then the converter from Base64-decoded
            // bytes, then binary deserialisation when the property type is serialisable.
            // Exceptions from these steps, such as bad Base64, are not caught here.
            System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(tProp);
            if (Convert.GetConversionSupported(converter, typeof(String)))
            {
                objValue = converter.ConvertFromInvariantString(PropertyValue);
            }
            else if (Convert.GetConversionSupported(converter, typeof(byte[])))
            {
                byte[] bytePropValue = System.Convert.FromBase64String(PropertyValue);
                objValue = converter.ConvertFrom(null, System.Globalization.CultureInfo.InvariantCulture, bytePropValue);
            }
            else if (tProp.IsSerializable)
            {
                byte[] bytePropValue = System.Convert.FromBase64String(PropertyValue);
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // The binder accepts only the property type and the types its serialisable fields
                // need; any other type in the data makes Deserialize throw.
                bf.Binder = new PropertyTypeBinder(tProp);
                System.IO.MemoryStream ms = new System.IO.MemoryStream(bytePropValue);
                objValue = bf.Deserialize(ms);
            }
            if (objValue != null)
            {
                return SetPropertyValue(obj, PropInfo, PropertyName, objValue);
            }
            #endregion
            // False means no conversion produced a value and the property was left unchanged.
            return false;
        }

        /// <summary>
        /// 从指定对象中再取得一个对象
        /// </summary>
        /// <param name="objOld">指定对象</param>
        /// <param name="objNew">从指定对象中取的对象</param>
        public static void SetObjectPropertyValue(object objOld, object objNew)
        {
            // Copies property values from objOld to objNew when both have exactly the same runtime
            // type; otherwise it does nothing.
            if (objOld == null || objNew == null) return;
            if (objOld.GetType() != objNew.GetType()) return;
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(objOld.GetType(), propertyAttributes);
            foreach (PropertyDescriptor pd in pdc)
            {
                // Collection-typed properties are skipped, so objNew keeps its own collections.
                bool isCollection = typeof(IList).IsAssignableFrom(pd.PropertyType);
                if (!isCollection)
                {
                    // A failure on one property, such as a read-only one throwing on SetValue, is
                    // ignored and the copy moves on to the next.
                    try
                    {
                        object setvalue = pd.GetValue(objOld);
                        pd.SetValue(objNew, setvalue);
                    }
                    catch (System.Exception)
                    {

                    }
                }
            }
        }

        /// <summary>
        /// 在指定的对象中添加指定的项目。如果是集合，就把控件摆放到属性的集合中。
        /// </summary>
        /// <param name="obj">指定的对象</param>
        /// <param name="tProp">添加控件的类型对象</param>
        /// <param name="PropertyName">属性名</param>
        /// <param name="objItem">添加的控件对象</param>
        /// <returns></returns>
        private static bool AddItem(object obj, Type tProp, string PropertyName, object objItem)
        {
            // Calls Add(objItem) on the collection held in obj's PropertyName property. The Add
            // overload is picked by the item's runtime type, and each reflection failure is
            // rethrown with a message naming the tag and property.
            string tstrType = obj.GetType().Name;
            MethodInfo AddMethod = null;
            Type[] argTypeArray = new Type[1];
            argTypeArray.SetValue(objItem.GetType(), 0);
            try
            {
                // The default binder also accepts a parameter the item can be assigned to, so
                // Add(object) is found for a string item.
                AddMethod = tProp.GetMethod("Add", argTypeArray);
            }
            catch (System.Reflection.AmbiguousMatchException)
            {
                throw new Exception("标签" + tstrType + "的属性" + PropertyName + "是子控件集合类型，但有多各有Add()方法");
            }
            catch (ArgumentNullException)
            {
                throw new Exception("标签" + tstrType + "的属性" + PropertyName + "不是子控件集合类型，因为没有Add()方法");
            }
            if (AddMethod == null)
            {
                throw new Exception("标签" + tstrType + "的属性" + PropertyName + "不是子控件集合类型，因为没有Add()方法");
            }
            if (AddMethod.IsConstructor)
            {
                throw new Exception("标签" + tstrType + "的属性" + PropertyName + "的Add()方法是构造方法，因此不能调用");
            }
            object collection = null;
            // An instance Add needs the collection object itself, which is read from the property;
            // a static Add is called with no target.
            if (!AddMethod.IsStatic)
            {
                collection = GetPropertyValue(obj, PropertyName);
            }
            object[] ParamList = new object[1] { objItem };
            try
            {
                AddMethod.Invoke(collection, ParamList);
            }
            catch (TargetParameterCountException)
            {
                throw new Exception("标签" + tstrType + "的子控件属性" + PropertyName + "的Add()方法的参数数目不正确");
            }
            catch (ArgumentException)
            {
                throw new Exception("标签" + tstrType + "的子控件属性" + PropertyName + "的Add()方法的参数的类型与此实例签名不匹配");
            }
            catch (TargetInvocationException e1)
            {
                throw new Exception("在调用标签" + tstrType + "的子控件属性" + PropertyName + "的Add()方法时，" + e1.Message);
            }
            catch (MethodAccessException)
            {
                throw new Exception("没有调用标签" + tstrType + "的子控件属性" + PropertyName + "的Add()方法的权限");
            }

            return true;
        }

        /// <summary>
        /// 将指定项目插入指定控件中指定属性的集合。
        /// </summary>
        /// <param name="obj">指定的对象</param>
        /// <param name="tProp">插入的控件的类型对象</param>
        /// <param name="PropertyName">属性名</param>
        /// <param name="objItem">插入的控件对象</param>
        /// <param name="index">要在其中插入项的从零开始的索引</param>
        /// <returns></returns>
        private static bool InsertItem(object obj, Type tProp, string PropertyName, object objItem, int index)
        {
            // Same as AddItem, but calls Insert(index, objItem) on the collection.
            string tstrType = obj.GetType().Name;
            MethodInfo InsertMethod = null;
            Type[] argTypeArray = new Type[2];
            argTypeArray.SetValue(typeof(int), 0);
            argTypeArray.SetValue(objItem.GetType(), 1);
            try
            {
                InsertMethod = tProp.GetMethod("Insert", argTypeArray);
            }
            catch (System.Reflection.AmbiguousMatchException)
            {
                throw new Exception("标签" + tstrType + "的属性" + PropertyName + "是子控件集合类型，但有多各有Insert()方法");
            }
            catch (ArgumentNullException)
            {
                throw new Exception("标签" + tstrType + "的属性" + PropertyName + "不是子控件集合类型，因为没有Insert()方法");
            }
            if (InsertMethod == null)
            {
                throw new Exception("标签" + tstrType + "的属性" + PropertyName + "不是子控件集合类型，因为没有Insert()方法");
            }
            if (InsertMethod.IsConstructor)
            {
                throw new Exception("标签" + tstrType + "的属性" + PropertyName + "的Insert()方法是构造方法，因此不能调用");
            }
            object collection = null;
            if (!InsertMethod.IsStatic)
            {
                collection = GetPropertyValue(obj, PropertyName);
            }
            // The order matches the Insert(int, item) signature looked up above.
            object[] ParamList = new object[2] { index, objItem };
            try
            {
                InsertMethod.Invoke(collection, ParamList);
            }
            catch (TargetParameterCountException)
            {
                throw new Exception("标签" + tstrType + "的子控件属性" + PropertyName + "的Insert()方法的参数数目不正确");
            }
            catch (ArgumentException)
            {
                throw new Exception("标签" + tstrType + "的子控件属性" + PropertyName + "的Insert()方法的参数的类型与此实例签名不匹配");
            }
            catch (TargetInvocationException e1)
            {
                throw new Exception("在调用标签" + tstrType + "的子控件属性" + PropertyName + "的Insert()方法时，" + e1.Message);
            }
            catch (MethodAccessException)
            {
                throw new Exception("没有调用标签" + tstrType + "的子控件属性" + PropertyName + "的Insert()方法的权限");
            }

            return true;
        }

        /// <summary>
        /// 在当前调用的主函数类中寻找与自己映射的方法
        /// 如果调用时没有指定参数，必须等于函数的参数不过是事件的参数
        /// 如果调用时指定参数,指定的参数必须在函数中有定义(如果有多个，必须都定义)
        /// 在函数参数中可以使用 object[] params的形式定义，表示调用中的参数列表可以赋给该参数
        /// </summary>
        /// <param name="t">主程序集中的某目标类型对象</param>
        /// <param name="objForm">窗口对象，由它调用的事件方法</param>
        /// <param name="MethodName">主函数中的方法名</param>
        /// <param name="ParamList">后续参数列表</param>
        /// <returns>方法的返回值</returns>
        public static object InvokeMethod(Type t, object objForm, string MethodName, object[] ParamList)
        {
            // Calls the single method named MethodName on t, static or instance, public or not,
            // passing ParamList. A parameter of type object[] receives every argument from its
            // position onward. Instance methods run on objForm. Reflection errors become
            // Exceptions naming the method.
            if (t == null)
            {
                throw new Exception("方法" + MethodName + "类型type为空");
            }

            object val = null;												//保存返回值
            object obj = null;
            MethodInfo Method = null;
            try
            {
                Method = t.GetMethod(MethodName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            }
            catch (System.Reflection.AmbiguousMatchException)
            {
                throw new Exception("找到不止一个具有" + MethodName + "名称的方法，方法必须唯一，本系统不支持方法重载");
            }
            if (Method == null)
            {
                throw new Exception("找不到方法：" + MethodName + "()");
            }
            // 是构造方法
            if (Method.IsConstructor)
            {
                throw new Exception("方法" + MethodName + "()是构造方法，因此不能调用");
            }

            object[] newParamList;

            // 用 object[] 形式定义的参数的位置
            int params_index = -1;

            // 方法的参数列表
            ParameterInfo[] pa = Method.GetParameters();

            // 判定是否使用了 params形式的参数
            foreach (ParameterInfo p in pa)
            {
                // Out parameters are rejected before the call.
                if (p.IsOut)
                    throw new Exception("方法" + MethodName + "()的参数不应该有输出类型！");
                // Only a parameter typed exactly object[] counts; string[] has the name "String[]"
                // and is not treated this way.
                if (p.ParameterType.Name == "Object[]")
                {
                    params_index = p.Position;
                    break;
                }
            }

            if (params_index >= 0)
            {
                // 初始化新的参数列表
                newParamList = new object[params_index + 1];

                // 给 object[] 形式的参数之前的参数赋值
                if (params_index > 0)
                {
                    // Example: for M(string a, object[] rest) and ParamList {"x", 1, 2},
                    // params_index is 1 and the call receives {"x", {1, 2}}.
                    for (int i = 0; i < params_index; i++)
                    {
                        newParamList[i] = ParamList[i];
                    }
                }

                // 初始化 object[] 形式参数的参数列表
                object[] obj_params = new object[ParamList.Length - params_index];
                // 初始化 object[] 数组
                for (int i = params_index; i < ParamList.Length; i++)
                {
                    obj_params[i - params_index] = ParamList[i];
                }

                // 以引用的形式给 object[] 参数赋值
                newParamList[params_index] = obj_params;
            }
            else
            {
                // With no object[] parameter the list is passed as is, so its length must match
                // the method's parameters.
                newParamList = ParamList;
            }

            if (!Method.IsStatic) obj = objForm;

            try
            {
                val = Method.Invoke(obj, newParamList);
            }
            catch (TargetParameterCountException)
            {
                throw new Exception("方法" + MethodName + "()的参数数目不正确");
            }
            catch (ArgumentException)
            {
                throw new Exception("方法" + MethodName + "()的参数的类型与此实例签名不匹配");
            }
            catch (TargetInvocationException e1)
            {
                throw new Exception("调用方法" + MethodName + "()时，" + e1.Message);
            }
            catch (MethodAccessException)
            {
                throw new Exception("没有调用方法" + MethodName + "()的权限");
            }
            return val;
        }

        /// <summary>
        /// 从当前类型中获得方法信息
        /// </summary>
        /// <param name="t">类型对象</param>
        /// <param name="MethodName">方法名</param>
        /// <param name="Tip">提示信息</param>
        /// <returns></returns>
        public static MethodInfo GetMethod(Type t, string MethodName, string Tip)
        {
            // Finds a single method by name with any binding. Overloads, a missing method or a
            // constructor throw, with Tip put in front of the message.
            MethodInfo Method = null;
            try
            {
                Method = t.GetMethod(MethodName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            }
            catch (System.Reflection.AmbiguousMatchException)
            {
                throw new Exception(Tip + "找到不止一个具有" + MethodName + "名称的方法，方法必须唯一，本系统不支持方法重载");
            }
            if (Method == null)
            {
                throw new Exception(Tip + "找不到方法：" + MethodName + "()");
            }
            // 是构造方法
            if (Method.IsConstructor)
            {
                throw new Exception(Tip + "方法" + MethodName + "()是构造方法，因此不能作为事件句柄");
            }
            return Method;
        }

        /// <summary>
        /// 获得指定事件的参数组（事件使用的函数参数组）,第一个是object类型，使用时可以转型，第二个是EventArgs类型，使用时可以转型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="EventName"></param>
        /// <returns>如果没有找到返回null</returns>
        public static ParameterInfo[] GetEventParameters(object sender, string EventName)
        {
            // Returns the parameters of the event's delegate Invoke method, such as (object
            // sender, EventArgs e) for an EventHandler event.
            EventInfo eventInfo = GetEvent(sender, EventName);//取得指定对象的事件
            if (eventInfo == null) return null;
            System.Type t = eventInfo.EventHandlerType;//标识事件的委托类型。
            System.Reflection.MethodInfo mi = t.GetMethod("Invoke");//返回指定的方法
            ParameterInfo[] p = mi.GetParameters();//委托的参数组

            return p;
        }

        /// <summary>
        /// 获得指定方法的参数组（事件要挂接的函数参数组）
        /// </summary>
        /// <param name="methodName">主函数中的方法名</param>
        /// <param name="obj">调用主程序的主窗口对象，null将从dll找</param>
        /// <returns></returns>
        public static ParameterInfo[] GetMethodParameters(string methodName, object obj)
        {
            // Finds the handler's parameters. It looks first on objForm's type, then in the
            // library that GetAssemblyName names for "Method()". Example: "Tools.Helper.OnSave"
            // looks for OnSave, and in the library search also for a type named Helper.
            ParameterInfo[] p = null;
            Type t = null;
            MethodInfo mi = null;
            string[] strFunc = methodName.Split(new char[] { '.' });//函数名如果有命名空间，那么就取得最后一个为方法名
            methodName = strFunc[strFunc.Length - 1];
            string typeName = null;						//匹配的类型的名字
            if (strFunc.Length > 1) typeName = strFunc[strFunc.Length - 2];
            if (obj != null)							//如果主窗体的对象不为空试图在对象中找函数
            {
                t = obj.GetType();						//根据对象返回类型对象
                mi = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (mi != null)						//类型中取得MethodInfo对象产生的对象
                {
                    p = mi.GetParameters();				//返回与相关属性相对应的 ParameterInfo 对象的类型化数组
                }
                // A method found on objForm ends the search; the library is tried only when none
                // was found there.
                if (p != null) return p;
            }
            string dllName = GetAssemblyName(methodName + "()");
            // Null comes back only when no library is named; a missing type or method throws.
            t = GetType(typeName, methodName, dllName);
            if (t == null) return null;
            mi = GetMethod(t, methodName, "");
            if (mi == null) return null;
            p = mi.GetParameters();

            return p;
        }

        /// <summary>
        ///  判断事件的参数个数和函数的参数个数是否相同，包括每一个参数的类型是否相同。
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="EventName">事件名</param>
        /// <param name="methodName">主函数中的方法名</param>
        /// <param name="objForm">以一个函数为基础的调用程序的实例</param>
        /// <returns>相同为true，不相同为false</returns>
        public static bool IsSameParameters(object sender, string EventName, string methodName, object objForm)
        {
            // True only when both parameter lists exist, have the same length and match exactly at
            // each position. An EventHandler event against a method taking (object,
            // MouseEventArgs) gives false, since subtypes do not count.
            ParameterInfo[] p1 = GetEventParameters(sender, EventName);
            if (p1 == null) return false;
            ParameterInfo[] p2 = GetMethodParameters(methodName, objForm);
            if (p2 == null) return false;
            if (p1.Length != p2.Length) return false;
            for (int i = 0; i < p1.Length; i++)
            {
                if (p1[i].ParameterType != p2[i].ParameterType)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 事件挂接静态方法
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="EventName">事件名，如果不是第一参数，后面要加1</param>
        /// <param name="MethodName">主函数事件响应方法名(参数必须和事件要求的参数一致)</param>
        /// <param name="objForm">调用主程序的主窗口对象，null将从dll找</param> 
        /// <returns>如果在创建过程中目标方法和参数不一致，将产生异常 并且返回一个和主函数映射的方法句柄
        ///如果对象，比如adobe控件，没有publuc型的成员变量事件名，那么该方法不可用 
        /// </returns>
        public static Delegate AddEvent(object sender, string EventName, string MethodName, object objForm)
        {
            // Hooks the named event on sender to a handler found by name. The last dotted segment
            // is the method and the one before it the type. objForm is searched first, then the
            // library from a "{Lib}" prefix or FuncInfoList. Returns the delegate so it can later
            // be passed to RemoveEvent; throws when no handler is found.
            if (sender == null)
            {
                throw new Exception("在挂接事件时，事件发送者为空");
            }
            if ((EventName == null) || (EventName == ""))
            {
                throw new Exception("在挂接事件时，事件名为空");
            }
            if ((MethodName == null) || (MethodName == ""))
            {
                throw new Exception("在挂接" + sender.ToString() + "事件" + EventName + "时，方法名为空");
            }
            Delegate eventCallBack = null;
            string[] strFunc = MethodName.Split(new char[] { '.' });
            string methodName = strFunc[strFunc.Length - 1];
            string typeName = null;
            if (strFunc.Length > 1) typeName = strFunc[strFunc.Length - 2];
            // GetEvent throws rather than returning null when the event is missing.
            EventInfo eventInfo = GetEvent(sender, EventName);				//获得事件信息，而且检查
            if (eventInfo == null) return null;
            // A method of that name on objForm takes priority over any library method.
            eventCallBack = EventAddFromObject(sender, eventInfo, methodName, objForm);
            if (eventCallBack != null) return eventCallBack;

            string dllName = GetAssemblyName(methodName + "()");
            eventCallBack = EventAddFromDLL(sender, eventInfo, typeName, methodName, objForm, dllName);
            if (eventCallBack != null) return eventCallBack;
            // Reached when no library is named for "Method()". An unknown type or method in a
            // named library throws earlier, from GetType.
            throw new Exception("在FuncInfo.txt文件中没有定义函数" + MethodName + "()");
        }

        /// <summary>
        /// 从DLL中方法的信息加入事件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="eventInfo">事件信息</param>
        /// <param name="TypeName">要调用的类型名</param>
        /// <param name="methodName">方法名</param>
        /// <param name="objForm">调用主程序的主窗口对象，null将从dll找</param>
        /// <param name="dllName">动态连接库名</param>
        /// <returns></returns>
        private static Delegate EventAddFromDLL(object sender, EventInfo eventInfo, string TypeName, string methodName, object objForm, string dllName)
        {
            // Hooks a library method. The null instance passed to EventAdd means an instance
            // method runs on a new object of type t, created for this hookup.
            MethodInfo Method = null;
            string Tip = sender.ToString() + "事件" + eventInfo.Name + "挂接)在动态链接库" + dllName + "中，";
            Type t = null;
            if (dllName == null) return null;
            t = GetType(TypeName, methodName, dllName);
            if (t == null) return null;

            Method = GetMethod(t, methodName, Tip);
            if (Method == null) return null;
            // Tip puts the sender, event and library in front of any error message from the steps
            // below.
            return EventAdd(sender, eventInfo, Method, t, null, Tip);
        }

        /// <summary>
        /// 主窗体的实例对象中方法的信息加入事件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="eventInfo">事件信息</param>
        /// <param name="methodName">方法名</param>
        /// <param name="objForm">调用主程序的主窗口对象，null将从dll找</param>
        /// <returns></returns>
        private static Delegate EventAddFromObject(object sender, EventInfo eventInfo, string methodName, object objForm)
        {
            // Hooks a method of objForm's own type, bound to objForm itself. Null comes back when
            // there is no form or no such method, so the caller can try a library next.
            MethodInfo Method = null;
            Type t = null;
            string Tip = "(" + sender.ToString() + "事件" + eventInfo.Name + "挂接)，";
            if (objForm == null) return null;
            t = objForm.GetType();
            Method = t.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (Method == null) return null;
            return EventAdd(sender, eventInfo, Method, t, objForm, Tip);
        }

        /// <summary>
        /// 事件委托加入
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="eventInfo">事件信息</param>
        /// <param name="methodInfo">要挂接的函数信息</param>
        /// <param name="t">类型对象</param>
        /// <param name="objForm">要挂接的函数的实例</param>
        /// <param name="Tip">提示信息</param>
        /// <returns></returns>
        public static Delegate EventAdd(object sender, EventInfo eventInfo, MethodInfo methodInfo, Type t, object objForm, string Tip)
        {
            // Builds a delegate of the event's handler type for methodInfo and attaches it to
            // sender. A static method is bound directly. An instance method is bound to objForm,
            // or to a new instance of t created with its parameterless constructor when objForm is
            // null. The delegate is returned.
            object val = null;
            Delegate eventCallBack = null;
            // 是静态方法
            if (methodInfo.IsStatic)					//调用该方法创建委托类的实例，必须要有类型，
            {
                // A signature that does not match the event's delegate type fails here with
                // ArgumentException.
                try
                {
                    /* 创建委托,包括事件的类型，目标函数，第一个参数是事件委托类型,
                     * 第二个参数是要挂接的静态方法
                     */
                    eventCallBack = Delegate.CreateDelegate(eventInfo.EventHandlerType, methodInfo);
                }
                catch (System.ArgumentNullException)
                {
                    throw new Exception(Tip + "没有定义方法" + methodInfo.Name + "()，或该方法可能是私有的(private)");
                }
                catch (ArgumentException)
                {
                    throw new Exception(Tip + methodInfo.Name + "()不是静态的");
                }
                catch (InvalidProgramException)
                {
                    throw new Exception(Tip + methodInfo.Name + "()不能调用");
                }
                catch (System.MemberAccessException)
                {
                    throw new Exception(Tip + methodInfo.Name + "()不能调用");
                }
                catch (System.Security.SecurityException)
                {
                    throw new Exception(Tip + "无调用" + methodInfo.Name + "()的权限");
                }
            }
            else // 否则是非静态方法
            {
                // 创建一个对象实例，该对象将被委托使用
                try
                {
                    // Each call without a form creates its own instance, so separate hookups do
                    // not share handler state.
                    if (objForm != null) val = objForm;
                    else val = Activator.CreateInstance(t);
                }
                catch (System.ArgumentNullException)
                {
                    throw new Exception(Tip + "调用方法" + methodInfo.Name + "()创建类型实例时失败");
                }
                catch (ArgumentException)
                {
                    throw new Exception(Tip + "调用方法" + methodInfo.Name + "()创建类型实例时，不是RuntimeType类型");
                }
                catch (System.Reflection.TargetInvocationException)
                {
                    throw new Exception(Tip + "调用方法" + methodInfo.Name + "()创建类型实例时调用的构造函数出错");
                }
                catch (System.MethodAccessException)
                {
                    throw new Exception(Tip + "调用方法" + methodInfo.Name + "()时创建类型实例无调用调用的构造函数权限");
                }
                catch (System.MissingMethodException)
                {
                    throw new Exception(Tip + "调用方法" + methodInfo.Name + "()创建类型时实例未找到匹配的构造函数");
                }

                // This overload finds the method again by name on the target's type, so the name
                // must resolve to one instance method whose signature matches the event.
                try
                {
                    /* 创建委托,包括事件的类型，目标实例，目标方法名 */
                    eventCallBack = Delegate.CreateDelegate(eventInfo.EventHandlerType, val, methodInfo.Name);
                }
                catch (System.ArgumentNullException)
                {
                    throw new Exception(Tip + "没有定义方法" + methodInfo.Name + "()，或该方法可能是私有的(private)");
                }
                catch (ArgumentException)
                {
                    throw new Exception(Tip + methodInfo.Name + "()参数不匹配");

                }
                catch (System.MemberAccessException)
                {
                    throw new Exception(Tip + methodInfo.Name + "()不能调用");
                }
                catch (System.Security.SecurityException)
                {
                    throw new Exception(Tip + "无调用" + methodInfo.Name + "()的权限");
                }
            }

            // Kept as a guard so a null delegate is never passed on to AddEventHandler.
            if (eventCallBack == null)
            {
                throw new Exception(Tip + methodInfo.Name + "()创建委托失败");
            }

            // AddEventHandler goes through the event's public add accessor.
            try
            {
                //为组件添加事件
                eventInfo.AddEventHandler(sender, eventCallBack);
            }
            catch (System.Reflection.TargetInvocationException)
            {
                throw new Exception(Tip + methodInfo.Name + "()挂接失败");
            }
            catch (ArgumentException)
            {
                throw new Exception(Tip + methodInfo.Name + "()无法使用");
            }
            catch (System.Reflection.TargetException)
            {
                throw new Exception(sender.ToString() + "中没有事件：" + eventInfo.Name);
            }

            // Keep this delegate: RemoveEvent needs the same instance to detach the handler.
            return eventCallBack;
        }

        /// <summary>
        /// 加入事件(委托加入事件)
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="EventName">事件名</param>
        /// <param name="delMethod">事件参数</param>
        /// <returns></returns>
        public static bool AddEvent(object sender, string EventName, Delegate delMethod)
        {
            // Attaches an existing delegate to the named event. Returns true on success; a null
            // argument or a missing event throws.
            if (sender == null)
            {
                throw new Exception("在挂接事件时，事件发送者为空");
            }
            if ((EventName == null) || (EventName == ""))
            {
                throw new Exception("在挂接事件时，事件名为空");
            }
            if (delMethod == null)
            {
                throw new Exception("在挂接事件时，委托为空");
            }

            EventInfo eventInfo = GetEvent(sender, EventName);
            if (eventInfo == null) return false;
            string Tip = sender.ToString() + "事件" + EventName;

            try
            {
                eventInfo.AddEventHandler(sender, delMethod);			//委托加入事件
            }
            catch (System.Reflection.TargetInvocationException)
            {
                throw new Exception(Tip + "挂接失败");
            }
            catch (ArgumentException)
            {
                throw new Exception(Tip + "委托方法无法使用");
            }
            catch (System.Reflection.TargetException)
            {
                throw new Exception(sender.ToString() + "中没有事件：" + eventInfo.Name);
            }

            return true;
        }

        /// <summary>
        /// 摘除事件
        /// </summary>
        /// <param name="sender">事件发送者</param>
        /// <param name="EventName">事件名</param>
        /// <param name="delMethod">事件参数</param>
        /// <returns></returns>
        public static bool RemoveEvent(object sender, string EventName, Delegate delMethod)
        {
            // Detaches a delegate from the named event, normally the one AddEvent returned.
            // Argument rules match AddEvent.
            if (sender == null)
            {
                throw new Exception("在摘除事件时，事件发送者为空");
            }
            if ((EventName == null) || (EventName == ""))
            {
                throw new Exception("在摘除事件时，事件名为空");
            }
            if (delMethod == null)
            {
                throw new Exception("在摘除事件时，委托为空");
            }

            EventInfo eventInfo = GetEvent(sender, EventName);
            if (eventInfo == null) return false;
            string Tip = sender.ToString() + "事件" + EventName;

            try
            {
                eventInfo.RemoveEventHandler(sender, delMethod);
            }
            catch (System.Reflection.TargetInvocationException)
            {
                throw new Exception(Tip + "摘除失败");
            }
            catch (ArgumentException)
            {
                throw new Exception(Tip + "委托方法无法使用");
            }
            catch (System.Reflection.TargetException)
            {
                throw new Exception(sender.ToString() + "中没有事件：" + eventInfo.Name);
            }

            return true;
        }

        /// <summary>
        /// 获得指定对象的事件
        /// </summary>
        /// <param name="sender">获得指定对象的事件</param>
        /// <param name="EventName">事件名</param>
        /// <returns></returns>
        public static EventInfo GetEvent(object sender, string EventName)
        {
            // Finds a public event on sender's runtime type. The result is never null: a missing
            // event throws.
            Type t = sender.GetType();					//根据sender的方法返回type对象
            EventInfo eventInfo = null;
            string eventName = EventName.Trim();		//去掉左右的空格
            // A name longer than two characters loses a leading "On", so "OnClick" and "Click"
            // both find Click. The plain name "On" is left as it is.
            if (eventName.Length > 2)					//如果事件名的长度比2大
            {
                if (eventName.Substring(0, 2) == "On")		//字符串头为"On"的话，去掉前两位，否则 ，原串
                {
                    eventName = eventName.Substring(2);
                }
            }
            // 为挂接事件做准备
            try
            {				//取得sender对象的事件名为eventName的事件
                // Type.GetEvent with a name only finds public events.
                eventInfo = t.GetEvent(eventName);			//获得某对象的事件名为eventName的事件对象
            }
            catch (ArgumentNullException)
            {
                throw new Exception(sender.ToString() + "的事件名为空");
            }
            if (eventInfo == null)							//不存在已经命名eventName的事件
            {
                throw new Exception(sender.ToString() + "中没有的事件名为：" + eventName + "的公共类型事件");
            }

            return eventInfo;
        }
        /// <summary>
        /// 通过标签名生成标签名里的说明类型实例，
        /// 某dll中的某类,如果有container参数的构造函数，传入参数
        /// </summary>
        /// <param name="TagName">标签名</param>
        /// <param name="container">IcontainerServices</param>
        /// <returns>返回 某dll中的某类 的创建对象</returns>
        public static object Create(string TagName, System.ComponentModel.IContainer container)
        {
            // Builds the tag's type through a constructor that takes an IContainer, passing
            // container. It returns null for an unknown tag, for a tag whose Visible is not false,
            // or when no such constructor exists. The schema's Type must be "Full.Type.Name,
            // Library". There is no fallback to a parameterless constructor; use Create(TagName)
            // for that.
            XmlTagSchema TagSchema = GetXmlTagSchema(TagName);
            if (TagSchema == null) return null;

            // 不是类型也可以Visible=”true“
            if (TagSchema.Visible) return null;

            // 是类型,Visible="false"
            object obj = null;
            if ((TagSchema.Type == null) || (TagSchema.Type == ""))
            {
                throw new Exception("在Markup.Reform.xml文件中，标签" + TagName + "的类型为空，应该<类型名,动态连接库名>");
            }
            string[] word = TagSchema.Type.Split(',');
            if (word.Length < 2)
            {
                throw new Exception("在Markup.Reform.xml文件中，标签" + TagName + "的类型不正确，应该<类型名,动态连接库名>");
            }
            string strFullTypeName = word[0].Trim();				//以逗号分割后 ，获得的第一个值

            // Left untrimmed here; GetAssembly trims the name itself.
            string TypeFileName = word[1];							//以逗号分割后 ，获得的第二个值



            Assembly assembly = GetAssembly(TypeFileName);				//取得动态连接库,如果TypeFileName动态连接库未有加入则加入
            if (assembly == null) return null;
            // 构造一个包含IContainer-container参数的构造函数的实例
            object[] arg = new object[1] { container };
            // Assembly.GetType needs the exact, case-sensitive full name.
            Type t = assembly.GetType(strFullTypeName);					//返回编号为strFullTypeName的Type类型
            Type[] cons = new Type[1];
            cons[0] = typeof(System.ComponentModel.IContainer);			//。。。类型的对象是表示IContainer接口的
            // Public and non-public instance constructors with exactly one IContainer parameter
            // are considered.
            ConstructorInfo cs = t.GetConstructor(BindingFlags.Public | BindingFlags.Instance | BindingFlags.NonPublic, null, cons, null);
            if (cs != null)
            {
                obj = cs.Invoke(arg);				//调用自己的构造函数
            }

            return obj;
        }
        /// <summary>
        /// 通过标签名生成Markup.Reform.xml里的类型实例
        /// </summary>
        /// <param name="TagName">不带有参数的构造函数，有些对象可能必须有参数</param>
        /// <returns></returns>
        public static object Create(string TagName)
        {
            // Builds the tag's type with its parameterless constructor. Unlike the container
            // overload, this one does not check Visible. Returns null for an unknown tag.
            XmlTagSchema TagSchema = GetXmlTagSchema(TagName);			//取得存在的XmlTagSchemaClass对象
            if (TagSchema == null) return null;
            //是类型,Visible="false"
            object obj = null;
            if ((TagSchema.Type == null) || (TagSchema.Type == ""))
            {
                throw new Exception("在Markup.Reform.xml文件中，标签" + TagName + "的类型为空，应该<类型名,动态连接库名>");
            }
            string[] word = TagSchema.Type.Split(',');					//按照”,”对 TagSchema.Type进行分割
            if (word.Length < 2)
            {
                throw new Exception("在Markup.Reform.xml文件中，标签" + TagName + "的类型不正确，应该<类型名,动态连接库名>");
            }
            string strFullTypeName = word[0].Trim();				//去除左右空格后取得第一个值

            string TypeFileName = word[1];							//取得第二个值

            Assembly assembly = GetAssembly(TypeFileName);				//通过动态连接库名 取得相应的动态连接库
            if (assembly == null) return null;
            try
            {
                // Assembly.CreateInstance returns null when the type is not in the assembly; a
                // type without a parameterless constructor throws MissingMethodException, mapped
                // below.
                obj = assembly.CreateInstance(strFullTypeName);			//以区分大小写的搜索查找在该程序集中定义的类型，然后使用系统激活器创建该类型的实例，完全限定类型名
            }
            catch (ArgumentException)
            {
                throw new Exception("Markup.Reform.xml文件，在标签" + TagName + "的创建中，动态链接库" + TypeFileName + "中找不到类型：" + strFullTypeName);
            }
            catch (MissingMethodException)
            {
                throw new Exception("Markup.Reform.xml文件，在标签" + TagName + "的创建中，动态链接库" + TypeFileName + "中找不到类型匹配的构造方法");
            }

            return obj;
        }

        /// <summary>
        /// 用指定的属性值设为指定的控件添加一个子控件
        /// </summary>
        /// <param name="obj">指定的控件对象</param>
        /// <param name="PropertyName">属性名</param>
        /// <param name="ChildControl">添加的子控件</param>
        /// <returns></returns>
        public static bool AddChildControl(object obj, string PropertyName, object ChildControl)
        {
            // Adds ChildControl to the collection in obj's PropertyName property through AddItem.
            // Null or blank arguments return false; a missing or unreadable property throws.
            if ((obj == null) || (ChildControl == null) || (PropertyName == null)) return false;
            string strPropertyName = PropertyName.Trim();
            if (strPropertyName == "") return false;
            string tstrType = obj.GetType().Name;

            PropertyInfo pi = GetPropertyInfo(obj, strPropertyName);
            if (pi == null)
            {
                throw new Exception("在控件或对象" + tstrType + "的属性中，找不到公共(pubic)属性：" + PropertyName + "，也可能该属性不是公共(pubic)属性");
            }

            if (!pi.CanRead)
            {
                throw new Exception("控件或对象" + tstrType + "的" + PropertyName + "属性不能读");
            }

            // The declared property type, not the collection's runtime type, is searched for the
            // Add method.
            Type tProp = pi.PropertyType;
            return AddItem(obj, tProp, strPropertyName, ChildControl);
        }
        /// <summary>
        /// 读取二进制到二进制缓冲区
        /// </summary>
        /// <param name="node">XML文档的标签节点</param>
        /// <param name="prop">要设置的属性描述符</param>
        /// <param name="instance">要设置的对象,null则只转换字符，不设置属性</param>
        /// <param name="errors">错误信息</param>
        /// <returns>调用完成的结果 </returns>
        public static void ReadBinary(System.Xml.XmlNode node, System.ComponentModel.PropertyDescriptor prop,
            object instance, System.Collections.ArrayList errors)
        {
            // Decodes the node's Base64 text and sets the property on instance. The property's
            // converter is used when it accepts byte[]; otherwise the bytes are deserialised with
            // the binder limited to the property type. Failures are appended to errors rather than
            // thrown.
            try
            {
                System.ComponentModel.TypeConverter conv = prop.Converter;
                byte[] inBytes = System.Convert.FromBase64String(node.InnerText);
                object val = null;
                if (Convert.GetConversionSupported(conv, typeof(byte[])))
                {
                    val = conv.ConvertFrom(null, System.Globalization.CultureInfo.InvariantCulture, inBytes);
                }
                else
                {
                    // Convert using the BinaryFormatter
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf
                        = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // Types outside the property type's closure make Deserialize throw, and that
                    // error is recorded in errors.
                    bf.Binder = new PropertyTypeBinder(prop.PropertyType);
                    System.IO.MemoryStream ms = new System.IO.MemoryStream(inBytes);
                    val = bf.Deserialize(ms);
                }

                if (val != null)
                {
                    // A null result leaves the property unchanged.
                    prop.SetValue(instance, val);
                }
            }
            catch (System.Exception ex)
            {
                errors.Add(string.Format("读二进制{0}的属性{1}时出错：" + ex.Message, node.Name, prop.Name));
            }
        }
        /// <summary>
        /// 读取位图;目前支持BMP和ICO格式
        /// </summary>
        /// <param name="node">Xml标签</param>
        /// <param name="errors">错误信息集合</param>
        /// <returns>返回多媒体对象</returns>
        public static object ReadImage(System.Xml.XmlNode node, System.Collections.ArrayList errors)
        {
            // Loads an image named by the node's text. The path resolves as in SetPropertyObject:
            // no ':' means relative to the application base directory. A node named "Icon" gives
            // an Icon, any other node a Bitmap. Failures are added to errors and give null.
            object val = null;
            string File = null;
            try
            {
                if (node.InnerText != null)
                {
                    string strPath = node.InnerText.Trim();
                    if (strPath.IndexOf(":") == -1)
                    {
                        File = AppDomain.CurrentDomain.BaseDirectory + strPath;
                    }
                    else
                    {
                        File = strPath;
                    }
                }
                if (File != null)
                {
                    // A missing file shows a message but does not stop the load. The constructor
                    // below then throws, and the error is recorded in errors.
                    if (!System.IO.File.Exists(File))
                    {
                        MessageBox.Show("找不到文件" + File, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    //"Icon" = 窗体图标
                    if (node.Name == "Icon")
                    {
                        // The node name alone picks the type, so an .ico file under another node
                        // name is loaded as a Bitmap.
                        val = new System.Drawing.Icon(File);
                    }
                    else
                    {
                        val = new System.Drawing.Bitmap(File);
                    }
                }
            }
            catch (System.Exception ex)
            {
                errors.Add(string.Format("读位图{0}时出错：" + ex.Message, node.InnerText));
            }
            return val;
        }
        /// <summary>
        /// 取得某一属性的值
        /// </summary>
        /// <param name="instance">对象</param>
        /// <param name="prop">属性描述符</param>
        /// <param name="attr">XML中的标签属性</param>
        /// <returns>通过反射取得属性的值</returns>
        public static object GetPropertyValue(object instance, System.ComponentModel.PropertyDescriptor prop, System.Xml.XmlAttribute attr)
        {
            // Converts an XML attribute into a value for prop without setting it. It tries, in
            // order: the converter from string, an image file named by the value then Base64
            // bytes, and binary deserialisation of Base64 text. Converters that only produce
            // InstanceDescriptor give null.
            System.ComponentModel.TypeConverter conv = prop.Converter;
            object val = null;

            if (Convert.GetConversionSupported(conv, typeof(string)))
            {
                val = conv.ConvertFromInvariantString(attr.Value);
            }
            else if (Convert.GetConversionSupported(conv, typeof(byte[])))
            {
                // The attribute value is first treated as an image file path; only when that gives
                // nothing is it decoded as Base64.
                val = GetImage(attr);
                if (val == null)
                {
                    byte[] vbytes = System.Convert.FromBase64String(attr.Value);
                    val = conv.ConvertFrom(null, System.Globalization.CultureInfo.InvariantCulture, vbytes);
                }
            }
            else if (Convert.GetConversionSupported(conv,
                typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)))
            {
                // We cannot currently handle generating objects from an instance descriptor
                return val;
            }
            else
            {
                // The runtime type of the property's current value decides whether deserialisation
                // is tried and which types the binder accepts.
                object current = prop.GetValue(instance);
                if (current.GetType().IsSerializable)
                {
                    byte[] vbytes = System.Convert.FromBase64String(attr.Value);
                    // Convert using the BinaryFormatter
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf
                        = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    bf.Binder = new PropertyTypeBinder(current.GetType());
                    System.IO.MemoryStream ms = new System.IO.MemoryStream(vbytes);
                    val = bf.Deserialize(ms);
                }
            }

            // Null means no conversion applied; callers must check before assigning.
            return val;
        }
        /// <summary>
        /// 取得位图
        /// </summary>
        /// <param name="attr">XML中的标签属性</param>
        /// <returns>返回位图</returns>
        public static object GetImage(System.Xml.XmlAttribute attr)
        {
            // Loads an Icon when the attribute is named "Icon" and a Bitmap otherwise. The value
            // is used as the path directly, so a relative path resolves against the current
            // directory, unlike ReadImage. A missing file or any load error gives null.
            object val = null;
            try
            {
                if (!System.IO.File.Exists(attr.Value))
                {
                    return val;
                }
                //"Icon" = 窗体图标
                if (attr.Name == "Icon")
                {
                    val = new System.Drawing.Icon(attr.Value);
                }
                else
                {
                    val = new System.Drawing.Bitmap(attr.Value);
                }
            }
            catch
            {
                val = null;
            }
            return val;
        }

        /// <summary>
        /// 反序列化时只允许属性的类型，以及该类型的可序列化字段所需的类型
        /// </summary>
        private class PropertyTypeBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Closure of types allowed to bind; Contains also stops Admit from looping on
            /// self-referencing types.
            /// </summary>
            private ArrayList types = new ArrayList();

            /// <summary>
            /// The set is built once here from the property type; BindToType only reads it
            /// afterwards.
            /// </summary>
            public PropertyTypeBinder(Type t)
            {
                Admit(t);
            }

            /// <summary>
            /// Adds t, then recurses into its element type, its generic arguments and the type of
            /// every instance field not marked NonSerialized, across the whole base-class chain.
            /// Example: a type with an int field and a string[] field admits itself, Int32,
            /// String[] and String, plus whatever those types' own fields pull in. Base classes
            /// themselves are not admitted unless some field reaches them.
            /// </summary>
            private void Admit(Type t)
            {
                if (t == null || types.Contains(t)) return;
                types.Add(t);
                if (t.HasElementType) Admit(t.GetElementType());
                foreach (Type g in t.GetGenericArguments()) Admit(g);
                for (Type b = t; b != null; b = b.BaseType)
                {
                    foreach (FieldInfo f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!f.IsNotSerialized) Admit(f.FieldType);
                    }
                }
            }

            /// <summary>
            /// Called by BinaryFormatter for each type named in the stream.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Only the simple assembly name is compared, so version, culture and key in the
                // stream are ignored.
                string name = new AssemblyName(assemblyName).Name;
                foreach (Type t in types)
                {
                    // The full type name must match exactly; a derived type in the data binds only
                    // if Admit reached it.
                    if (t.FullName == typeName && t.Assembly.GetName().Name == name) return t;
                }
                // Throwing here makes Deserialize fail, so the stream can never produce a type
                // outside the set.
                throw new System.Runtime.Serialization.SerializationException("数据中的类型" + typeName + "不是属性所需的类型");
            }
        }
    }
}

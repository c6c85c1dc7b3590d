/*
 * Builds a folder of static HTML help pages from a .NET XML documentation file when the window's
 * compile button is clicked. HandleCompileClick loads the XML and hands its members element to
 * ReadMembers, which fills the shared DockerTree singleton with one node per documented type and
 * member. The writers then produce the icon images, a welcome page and an index page, and
 * WriteTypeNode walks the tree recursively to write pages for namespaces, types, constructors and
 * methods. FormatText, FormatCode and ExtractCode turn the documentation markup inside summaries,
 * remarks and examples into HTML. The tree must be filled before any writer runs, because both the
 * page writers and FormatText's link lookup read it.
 */
using System;
using System.Xml;

namespace XamlDocer
{
	public partial class MainWindow
	{

		/// <summary>
		/// Returns the CSS block that every generated page writes inside its header, so all pages
		/// share the same class names. typemembertable, typememberrow, typememberrow_greay,
		/// typemembercell and blankcell style the member tables on type pages. code styles cref
		/// spans and code blocks, and compact tightens the rows of the index and namespace lists.
		/// Renaming a class here means renaming every string in the writers below that refers to
		/// it.
		/// </summary>
		private string HtmlStyle ()
		{

			// The text starts with four spaces and ends without a newline, because every caller
			// writes it with WriteLine, which adds the line end.
			return 
				"    <style type=\"text/css\">\n" +
				"      .compact {line-height: 0.8em;}\n" +
				"      .gray {background: #C0C0C0;}\n" +
				"      .typemembertable {border: 1px solid #BBBBBB; border-collapse: collapse; width: 100%}\n" +
				"      .typememberrow {border-collapse: collapse;}\n" +
				"      .typememberrow_greay {border-collapse: collapse; background: #C0C0C0;}\n" +
				"      .typemembercell {border: 1px solid #BBBBBB; border-collapse: collapse;}\n" +
				"      .blankcell {border: 0;}\n" +
				"      .code {font-weight: bold; font-size: smaller; font-family: Consolas,Monaco,Lucida Console,Liberation Mono,DejaVu Sans Mono,Bitstream Vera Sans Mono,Courier New, monospace;}\n" +
				"    </style>";

		}


		//-----------------------------------------------------------------------------------------
		// HandleCompileClick
		//-----------------------------------------------------------------------------------------
		void HandleCompileClick(object sender, System.Windows.RoutedEventArgs e)
		{
			// Runs as the Click handler of the Comole button, which InitializeComponent registers
			// by name. Both paths are fixed constants. The output folder must end with a slash,
			// because every writer appends relative names such as "images/" or "_index.html"
			// straight to it.
			const string inputXmlFilePathAndName = "/home/dalnovel/Projects/OpenGL-PresentationFoundation/OpenGLPresentationFoundation/bin/Debug/OpenGLPresentationFoundation.xml";
			const string outputFolderPath = "/home/dalnovel/Projects/OpenGL-PresentationFoundation/OpenGLPresentationFoundation/documentation/";
			XmlDocument doc = new XmlDocument();
			// With no resolver, the loader does not fetch external resources such as DTDs that the
			// input refers to. Load still throws if the file is missing or is not well-formed XML,
			// and nothing in this handler catches that.
			doc.XmlResolver = null;
			doc.Load(inputXmlFilePathAndName);
			// The root element is taken to be the document's second child, which holds when the
			// file begins with an XML declaration ahead of the root element.
			XmlNode rootNode = doc.ChildNodes[1];
			XmlNode assemblyNode = null;
			XmlNode membersNode = null;
			if (rootNode != null)
			{
				// Scans the root's children for the assembly and members elements; if either name
				// appears more than once, the last one wins.
				foreach (XmlNode n in rootNode.ChildNodes)
				{
					if (n != null)
					{
						if (n.Name == "assembly")
						{
							assemblyNode = n;
						}
						if (n.Name == "members")
						{
							membersNode = n;
						}
					}
				}
			}
			// Nothing is written unless both elements were found. The order of the four calls
			// matters: ReadMembers must fill the DockerTree before the index is written, and
			// WriteWelcomeFile creates the members folder that the page writers called by
			// WriteIndexFile open their files in.
			if (assemblyNode != null && membersNode != null)
			{
				ReadMembers(membersNode);
				WriteImageFiles(outputFolderPath);
				WriteWelcomeFile(outputFolderPath, assemblyNode);
				WriteIndexFile(outputFolderPath, assemblyNode);
			}
		}


		//-----------------------------------------------------------------------------------------
		// GetAssemblyName
		//-----------------------------------------------------------------------------------------
		private string GetAssemblyName(XmlNode assemblyNode)
		{
			// Takes the assembly name as the text of the assembly element's first child; for
			// example "MyLib" comes from <assembly><name>MyLib</name></assembly>. If any level is
			// missing, the result is an empty string, so page headers show an empty library name
			// instead of failing.
			if (assemblyNode != null)
			{
				if (assemblyNode.ChildNodes != null)
				{
					if (assemblyNode.ChildNodes.Count > 0)
					{
						return assemblyNode.ChildNodes[0].InnerText;
					}
				}
			}
			return "";
		}


		//-----------------------------------------------------------------------------------------
		// ReadMember
		//-----------------------------------------------------------------------------------------
		private void ReadMembers(XmlNode membersNode)
		{
			// The singleton filled here is read later by the writers and by FormatText. Clearing
			// it first makes every click start from an empty tree.
			DockerTree docker = DockerTree.Instance;
			docker.Clear();
			XmlNode currentNode = null;
			try
			{
				// Members are processed in file order. The whole loop sits in one try block, so
				// the first exception ends the pass and leaves the tree holding only the members
				// read so far; the writers still run on that partial tree.
				for (int i = 0; i < membersNode.ChildNodes.Count; i++)
				{
					currentNode = membersNode.ChildNodes[i];
					if (currentNode != null)
					{
						// Attributes is null for nodes that are not elements, such as comments or
						// whitespace text, so those are skipped here; the count check then skips
						// elements that have no attributes.
						if (currentNode.Attributes != null)
						{
							if (currentNode.Attributes.Count > 0)
							{
								// The name holds a documentation ID: a one-letter kind, a colon
								// and the full name, for example "M:Ns.Foo.Bar(System.Int32)".
								// Members whose looked-up name is null or empty are skipped.
								string name = currentNode.AttributeValue("name", "");
								if (String.IsNullOrEmpty(name) == false)
								{
									// Each branch strips its prefix with Replace, which removes
									// every occurrence of that two-character text and not only the
									// leading one, and then finds or creates the node for the
									// rest. Type entries become DockerNode objects; the other four
									// kinds become TypeMemberDockerNode objects with a matching
									// kind.
									if (name.StartsWith("T:"))
									{
										DockerNode foundDockerNode = docker.FindOrCreateDockerNode(name.Replace("T:", ""), DockerNodeType.Type);
										if (foundDockerNode != null)
										{
											// Single-valued tags such as code, permission, summary
											// and term are assigned, so a repeated tag keeps only
											// its last content. example and remarks are appended
											// to lists and keep every occurrence. Tags not named
											// here are ignored. InnerXml keeps nested markup such
											// as <see> and <c>, which FormatText later turns into
											// HTML.
											foreach (XmlNode subNode in currentNode)
											{
												if (subNode.Name == "code")
												{
													foundDockerNode.Code = subNode.InnerXml;
												}
												if (subNode.Name == "example")
												{
													foundDockerNode.Examples.Add(subNode.InnerXml);
												}
												if (subNode.Name == "permission")
												{
													foundDockerNode.Permission = subNode.InnerXml;
												}
												if (subNode.Name == "summary")
												{
													foundDockerNode.Summary = subNode.InnerXml;
												}
												if (subNode.Name == "remarks")
												{
													foundDockerNode.Remarks.Add(subNode.InnerXml);
												}
												if (subNode.Name == "term")
												{
													foundDockerNode.Term = subNode.InnerXml;
												}
											}
										}
									}
									else if (name.StartsWith("F:"))
									{
										// Field entries accept the same tags as types.
										TypeMemberDockerNode foundTypeMemberDockerNode = docker.FindOrCreateTypeMemberDockerNode(name.Replace("F:", ""), TypeMemberDockerNodeType.Field);
										if (foundTypeMemberDockerNode != null)
										{
											foreach (XmlNode subNode in currentNode)
											{
												if (subNode.Name == "code")
												{
													foundTypeMemberDockerNode.Code = subNode.InnerXml;
												}
												if (subNode.Name == "example")
												{
													foundTypeMemberDockerNode.Examples.Add(subNode.InnerXml);
												}
												if (subNode.Name == "permission")
												{
													foundTypeMemberDockerNode.Permission = subNode.InnerXml;
												}
												if (subNode.Name == "remarks")
												{
													foundTypeMemberDockerNode.Remarks.Add(subNode.InnerXml);
												}
												if (subNode.Name == "summary")
												{
													foundTypeMemberDockerNode.Summary = subNode.InnerXml;
												}
												if (subNode.Name == "term")
												{
													foundTypeMemberDockerNode.Term = subNode.InnerXml;
												}
											}
										}
									}
									else if (name.StartsWith("P:"))
									{
										// Properties also collect exception entries into a list
										// and store the value tag.
										TypeMemberDockerNode foundTypeMemberDockerNode = docker.FindOrCreateTypeMemberDockerNode(name.Replace("P:", ""), TypeMemberDockerNodeType.Property);
										if (foundTypeMemberDockerNode != null)
										{
											foreach (XmlNode subNode in currentNode)
											{
												if (subNode.Name == "code")
												{
													foundTypeMemberDockerNode.Code = subNode.InnerXml;
												}
												if (subNode.Name == "example")
												{
													foundTypeMemberDockerNode.Examples.Add(subNode.InnerXml);
												}
												if (subNode.Name == "exception")
												{
													foundTypeMemberDockerNode.Exceptions.Add(subNode.InnerXml);
												}
												if (subNode.Name == "permission")
												{
													foundTypeMemberDockerNode.Permission = subNode.InnerXml;
												}
												if (subNode.Name == "remarks")
												{
													foundTypeMemberDockerNode.Remarks.Add(subNode.InnerXml);
												}
												if (subNode.Name == "summary")
												{
													foundTypeMemberDockerNode.Summary = subNode.InnerXml;
												}
												if (subNode.Name == "term")
												{
													foundTypeMemberDockerNode.Term = subNode.InnerXml;
												}
												if (subNode.Name == "value")
												{
													foundTypeMemberDockerNode.Value = subNode.InnerXml;
												}
											}
										}
									}
									else if (name.StartsWith("M:"))
									{
										// Methods add param and returns on top of the property
										// tags, except value.
										TypeMemberDockerNode foundTypeMemberDockerNode = docker.FindOrCreateTypeMemberDockerNode(name.Replace("M:", ""), TypeMemberDockerNodeType.Method);
										if (foundTypeMemberDockerNode != null)
										{
											foreach (XmlNode subNode in currentNode)
											{
												if (subNode.Name == "code")
												{
													foundTypeMemberDockerNode.Code = subNode.InnerXml;
												}
												if (subNode.Name == "example")
												{
													foundTypeMemberDockerNode.Examples.Add(subNode.InnerXml);
												}
												if (subNode.Name == "exception")
												{
													foundTypeMemberDockerNode.Exceptions.Add(subNode.InnerXml);
												}
												if (subNode.Name == "param")
												{
													// The parameter name is taken from the first
													// attribute of the param element, whatever that
													// attribute is called, and is empty when there is
													// none; the description is the inner markup.
													// Example: <param name="count">How many</param>
													// stores the pair ("count", "How many").
													foundTypeMemberDockerNode.Parameters.Add(new StringAssociation(subNode.Attributes.Count > 0 && subNode.Attributes[0] != null ? subNode.Attributes[0].Value : "", subNode.InnerXml));
												}
												if (subNode.Name == "permission")
												{
													foundTypeMemberDockerNode.Permission = subNode.InnerXml;
												}
												if (subNode.Name == "remarks")
												{
													foundTypeMemberDockerNode.Remarks.Add(subNode.InnerXml);
												}
												if (subNode.Name == "returns")
												{
													foundTypeMemberDockerNode.Returns = subNode.InnerXml;
												}
												if (subNode.Name == "summary")
												{
													foundTypeMemberDockerNode.Summary = subNode.InnerXml;
												}
												if (subNode.Name == "term")
												{
													foundTypeMemberDockerNode.Term = subNode.InnerXml;
												}
											}
										}
									}
									else if (name.StartsWith("E:"))
									{
										// Events accept the same tags as methods, except returns.
										TypeMemberDockerNode foundTypeMemberDockerNode = docker.FindOrCreateTypeMemberDockerNode(name.Replace("E:", ""), TypeMemberDockerNodeType.Event);
										if (foundTypeMemberDockerNode != null)
										{
											foreach (XmlNode subNode in currentNode)
											{
												if (subNode.Name == "code")
												{
													foundTypeMemberDockerNode.Code = subNode.InnerXml;
												}
												if (subNode.Name == "example")
												{
													foundTypeMemberDockerNode.Examples.Add(subNode.InnerXml);
												}
												if (subNode.Name == "exception")
												{
													foundTypeMemberDockerNode.Exceptions.Add(subNode.InnerXml);
												}
												if (subNode.Name == "param")
												{
													foundTypeMemberDockerNode.Parameters.Add(new StringAssociation(subNode.Attributes.Count > 0 && subNode.Attributes[0] != null ? subNode.Attributes[0].Value : "", subNode.InnerXml));
												}
												if (subNode.Name == "permission")
												{
													foundTypeMemberDockerNode.Permission = subNode.InnerXml;
												}
												if (subNode.Name == "remarks")
												{
													foundTypeMemberDockerNode.Remarks.Add(subNode.InnerXml);
												}
												if (subNode.Name == "summary")
												{
													foundTypeMemberDockerNode.Summary = subNode.InnerXml;
												}
												if (subNode.Name == "term")
												{
													foundTypeMemberDockerNode.Term = subNode.InnerXml;
												}
											}
										}
									}
									else
									{
										// Any other prefix is only logged and creates no node.
										Console.WriteLine("Unknown element type: " + name);
									}
								}
							}
						}
					}
				}
			}
			catch(Exception e)
			{
				// Only the message and stack trace are printed; the caller is not told that
				// reading stopped early.
				Console.WriteLine("ERROR " + e.Message + "\n" + e.StackTrace);
			}
		}


		//-----------------------------------------------------------------------------------------
		// WriteImageFiles
		//-----------------------------------------------------------------------------------------
		public void WriteImageFiles(string outputFolderPath)
		{
			// Creates the images folder when it is missing. The index page refers to the icons
			// written below as ./images/, and pages in the members folder refer to them as
			// ../images/.
			System.IO.DirectoryInfo outputImagesDir = new System.IO.DirectoryInfo(outputFolderPath + "images/");
			if (!outputImagesDir.Exists)
			{
				outputImagesDir.Create();
			}
			// Each string holds one file's bytes as pairs of hex digits; StringToByteArray
			// converts them back before they are written.
			string ht_class_gif_binary_sequence =
					"47494638396110001000B3FF00000000FF00FF00FFFF009999C0C0C0FFFF0099990099000099999900000000000000000000000000000000000000000021F90401000004002C0000000010001000000443904802A6BD12948AAF2E5B377D856170630696A717709A0920340D04C701B71242E13A0B8AE0A30445C41432B9B41429CD1A4030144D0783AA4780D56200D9A6521201003B";
			string ht_constant_gif_binary_sequence =
					"47494638396110001000A2FF00000000FFFFFFC0C0C0CCCCCC99999900000000000000000021F90401000002002C000000001000100040032E28BADC4C61C429812338672780FF1F277290644ED643ADE9E8BEF0489C74ABCCD167DA023EE8B9866FF58B193909003B";
			string ht_delegate_gif_binary_sequence =
					"47494638396110001000A2FF00000000FFFFFFFF00FF990099C0C0C0CCCCCC99999900000021F90401000004002C000000001000100000034D48BAD0BE5099422B88CBC47231D110071964699A9711146BCB026DCACEB1008B2AFD0A3C2C4FA45583674BB96A80620A58207106B641E3739C01A452590018E434705517E0457098CF0F8F3A01003B";
			string ht_enum_gif_binary_sequence =
					"47494638396110001000A2FF00000000C0C0C0FFFF00CCCCCC99999900000000000000000021F90401000001002C000000001000100040033418BADC4A62C409A6042E40C905DE96978D6403765F78956CEB12704C8CC4055403A6C9B077471F1BEE46D4D57CC35191E82A2500003B";
			string ht_enumitem_gif_binary_sequence =
					"47494638396110001000B3FF00000000FFFFFFFF00FF9900990000FF00009900FFFF009999C0C0C0FFFF00999900FF0000990000CCCCCC99999900000021F90401000008002C000000001000100000044C10C949ABBD98BACD1D7649138E9EE588401A961528BE4927736AB305789E03F0ED1082C0A1104C19118E0000C108181007654BA83004068B8254136878BBDF2557A7134F1CC6F431C36E5B22003B";
			string ht_event_gif_binary_sequence =
					"4749463839610A000C00B3000067553C96782DA38F5CD0C093E78484F0B580E7CE5AF5D68EDEDED2E7E4D8EBE7DEF7EFDBEFE7E7FFF7E7F7F7F7FFFFFF21F9040100000F002C000000000A000C00000439F0BD36CE19430C696C2904E03C8BB11C20A0701E11ACA4090A88F4745EBA0A02201CA184ED5171D56CC580D09600068EC8827228490860D408003B";
			string ht_error_gif_binary_sequence =
					"4749463839611000100091FF00FFFFFFC0C0C0FF0000CCCCCC21F90401000001002C000000001000100000022E8C8FA9CB3102C568B18A5501A8E9455D4D87057263B69906994688055F8707959078D6AD9CC4BC42933486C44501003B";
			string ht_exception_gif_binary_sequence =
					"47494638396110001000A2FF00000000FFFFFFC0C0C0CCCCCC99999900000000000000000021F90401000002002C000000001000100040033428BADC3B240A1280B595C04978FC04E00857698DA812411D7505B0E8B86F95DE78AE53706FCFBE9EACC10B0E1945DF51C7142400003B";
			string ht_extensionmethod_gif_binary_sequence =
					"4749463839610F001000B3000021448E7C2C7E3D69C86296F9964498B75CB7C96FC9DDB7E6EF9CEFFF9CFFF4C0F4F7D6F7EFDEEFF7DEF7F7E7F7FFFFFF21F9040100000F002C000000000F001000000452F0496698BC789A53335E8692209DF76C494A5A1E6120E9489885F1CA016DBF04910B83C1E55033047A3913A3760C2C1E8060661908B04C93C0E1121562B903C1170A880ACE5806E07CBE7AD4EDF143CD8A00003B";
			string ht_field_gif_binary_sequence =
					"47494638396110001000A2FF0000000000FFFF009999C0C0C099999900000000000000000021F90401000003002C000000001000100000032B38BADCFEB09128C3A4830461A9E61C007D5B00880F410204EA681ADB8E81A9BAA98D8F27B6ECBEA0109300003B";
			string ht_foreward_gif_binary_sequence =
					"47494638396113001000B30D00CCCCFF3366CC6699FF5B84D6A3C2FF9999FF33669999CCFF99CCCC999999A3C2E0CCFFFF003399FFFFFF00000000000021F9040100000D002C000000001300100000043AB0C949ABBD38EBCD7901DDB40402C82904599419500CA9400A6CD2D8127004C4E0073C93E56038501801046661104A0C4A8CC219AA5AAFD84904003B";
			string ht_global_gif_binary_sequence =
					"47494638396110001000A2FF00000000FFFFFFFF00FF99009900FFFF009999C0C0C000000021F90401000006002C000000001000100000033968BADCAEE03D40A25C94D46BB22E96E311451962DA678A29690627A482B01077250D08FC0D809DC18067136184C41B03805436984E23479200003B";
			string ht_info_gif_binary_sequence =
					"4749463839610A000A00B30900FF0400FF5D5AC6C3C6D6D3D6FFCF008486848C8E8C000000FFFFCEFFFFFF00000000000000000000000000000000000021F90401000009002C000000000A000A00000428D0C839440006E97D08DE5A772419478CE4569C439222C35120855B16436883FA0BA287A030E88A00003B";
			string ht_intrinsic_gif_binary_sequence =
					"47494638396110001000A2FF00000000FFFFFF00009900FFFFC0C0C099999900000000000021F90401000004002C000000001000100000033B48BADCFE4DC849A9AA78AA12BAFF5DB17D43597A22C115EC00BC031BA485699FE1E60231EBAF3A130835FAC97CB3D110445B3237C6280B42AD3A12003B";
			string ht_interface_gif_binary_sequence =
					"47494638396110001000A2FF00000000FFFFFFC0C0C0CCCCCC99999900000000000000000021F90401000002002C000000001000100000033028BADCFE30CA09070164C80146E09A40104D169C96F861E375BE803870408D792829D4A102AEBD87E546291A8FC84902003B";
			string ht_macro_gif_binary_sequence =
					"47494638396110001000A2FF00000000FFFFFF0000FF00009900FFFFC0C0C000000000000021F90401000005002C000000001000100000032658BADCFE0EC84925BCAB4ECC97185F088ECC4004678A0603F30D702C779056D1B54DE17CDF24003B";
			string ht_map_gif_binary_sequence =
					"4749463839611000100080FF00000000C0C0C021F90401000001002C00000000100010000002148C8FA9CBED0F199820DA40E97DB9EE0F86A25300003B";
			string ht_mapitem_gif_binary_sequence =
					"47494638396110001000B3FF00000000FFFFFFFF00FF9900990000FF00009900FFFF009999C0C0C0999900FF0000990000CCCCCC99999900000000000021F90401000008002C000000001000100000044010C949ABBD386BC0BBFE55270260D59C68DA784813BC304C526E4308C151E0F3E4928B80017108F424AE43C21018280A465380419D568FAD9816BB1A894A9808003B";
			string ht_modul_gif_binary_sequence =
					"47494638396110001000A2FF00000000FF00FF00FFFFC0C0C0FFFF0000000000000000000021F90401000003002C000000001000100000033938BADCBE003E482208F1816A6F6EC066611F244218A85803BBB64ED90A59C89621EDA5EFAAB798940D425B856680622F46534E8CB2A7F49900003B";
			string ht_method_gif_binary_sequence =
					"47494638396110000B00B300007C2C7E9B479CC56BC9D27BD29CA7ADD3B3C8EF98EFF7AAF7D6D6ADEBE7ADF7F7ADECD6ECF7D6F7F7DEF7F7E7F7FFFFFF21F9040100000F002C0000000010000B00000443F0C949DB70344F6BAEA6CB701C1D362908413C83411AE5F704026C078F9220E91A0C35580020A3010D81A144D77B2C7E03C090287B0AA480854CF20464B793C5F71101003B";
			string ht_namespace_gif_binary_sequence =
					"47494638396110001000800000000000FFFFFF21F90401000001002C00000000100010000002228C8FA9CB01701E9388266B7084955F9F81E1A23962697EE4298EDDE4A1CD4CD74701003B";
			string ht_operator_gif_binary_sequence =
					"4749463839611000100080FF00000000C0C0C021F90401000001002C00000000100010000002238C8F89A01DBCDC8B12CE07728E567AA58562F795CE78406463AD6978A146FBA9265200003B";
			string ht_parameter_gif_binary_sequence =
					"4749463839610A000A00B30000000000848484FFFF80FF808080FF8000FF8080FFFF0080FFFF80C0FF80FFFF0000FFFF0080FF0000FF4000FFFFFFFFFF21F9040100000F002C000000000A000A00000419F0C9496500750281F3DB5D067A1FF7895CE06D6A0504302945003B";
			string ht_property_gif_binary_sequence =
					"47494638396110001000B30000362E2B40803270624CD2AD378E9E84CBC088A6BFEBD0D1D5FFEF6BFDE989D3E6FFE6EFF3EFF7FFF3FBFFF7FFFFFFFFFF21F9040100000F002C0000000010001000000466F0C9496B2DE514C289D004752402629A83C0514B399CC8301081611B048900A84C1B0A454E5028016429414D58F4140780A8407978B4168F8300AA92D0AA974F4B64612CCE02B2ED71B329D213F0C4615EBCD50676FB1E9F3BE8767C5E538485531688881100003B";
			string ht_protectedmethod_gif_binary_sequence =
					"47494638396111001000B30F00A754A8F09FF1EDE5ABEAD2EBCFB478F5EAF3EDE5D3A5AFADF5C630823183A481308E6D21F8D868DDBC5ACF88CFFFFFFF21F9040100000F002C0000000011001000000464F0C949DF70A56A7903DED435045E4609C271140EE97E20D0BA0120A1A9FAC8800B24A09D63E8F8011F06829230B000648928302960301402CE53DA24A0160D84623230361F5E46233C2627CE4802822136042586C6D57E97E8C57D7E0D0B7C7D05847D11003B";
			string ht_return_gif_binary_sequence =
					"4749463839610A000A00B30000000000848484E7E784FFFF8080FF8080FFFF0080FFFF80C0FF80FFFF8080FF0000FFFF0080FF0000FF4000FFFFFFFFFF21F9040100000F002C000000000A000A00000418F0C949EB04C03E2072E51E058A5B5705E3695A411B6A5404003B";
			string ht_static_gif_binary_sequence =
					"47494638396110001000B300000000001008001010003129004A4A00736300424242777777948400ADADADCECECED6C600EFEFEFF7E700FFFF00FFFFFF21F9040100000F002C0000000010001000000449F0C949ABBD386305442904005C89E09CA87001A7200ACB68B10EC04880B19ECD906725940321BB304488132231B3490E0547E33073F8440BEBAD32102A8B140360F0F15135E8F42402003B";
			string ht_struct_gif_binary_sequence =
					"47494638396110001000B3FF00000000FFFFFFFF00FF99009900FFFF009999C0C0C0FFFF0099990000000000000000000000000000000000000000000021F90401000006002C0000000010001000000447D0C86900BD171C8BF3095B3769E08170187998C8997E6BEB7AA50C08E818B7B780A7B6C1C0F7CB9C080021312701109EC921B3F224140AC9A9F379B54C9B56AC8802108FC9E308003B";
			string ht_template_gif_binary_sequence =
					"4749463839611000100080FF00000000C0C0C021F90401000001002C00000000100010000002238C8FA9CBED6F809C9281784356B96A8E78D1B161C9559AE717A65B29B2DC04D5F65D00003B";
			string ht_typedef_gif_bnary_sequence =
					"47494638396110001000A2FF00000000FFFFFFC0C0C0CCCCCC99999900000000000000000021F90401000002002C000000001000100000033028BADCFE303A422B8924687D611E60D03D59009CE8D97CC0B601ABD6BAE64ACD2EFCE02FC4CB3E5A6D9742498E484102003B";
			string ht_union_gif_binary_sequence =
					"47494638396110001000A2FF0000000000FFFF009999C0C0C0FFFF0099990099999900000021F90401000003002C000000001000100000033138BADCFE3042201920B45E82E52645910D23C981E20204E5150246BC06AC952A732008AD4AEB3C0FB034095670C7642501003B";
			// WriteAllBytes replaces any existing file with the same name, so every run rewrites
			// the full icon set. These file names must match the src attributes that WriteTypeNode
			// and WriteTypeMemberNode emit.
			System.IO.File.WriteAllBytes(outputFolderPath + "images/class.gif",         StringToByteArray(ht_class_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/constant.gif",      StringToByteArray(ht_constant_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/delegate.gif",      StringToByteArray(ht_delegate_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/enum.gif",          StringToByteArray(ht_enum_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/enumitem.gif",      StringToByteArray(ht_enumitem_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/event.gif",         StringToByteArray(ht_event_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/error.gif",         StringToByteArray(ht_error_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/exception.gif",     StringToByteArray(ht_exception_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/extensionmethod.gif", StringToByteArray(ht_extensionmethod_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/field.gif",         StringToByteArray(ht_field_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/foreward.gif",      StringToByteArray(ht_foreward_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/global.gif",        StringToByteArray(ht_global_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/info.gif",          StringToByteArray(ht_info_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/intrinsic.gif",     StringToByteArray(ht_intrinsic_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/interface.gif",     StringToByteArray(ht_interface_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/macro.gif",         StringToByteArray(ht_macro_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/map.gif",           StringToByteArray(ht_map_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/mapitem.gif",       StringToByteArray(ht_mapitem_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/modul.gif",         StringToByteArray(ht_modul_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/method.gif",        StringToByteArray(ht_method_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/namespace.gif",     StringToByteArray(ht_namespace_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/operator.gif",      StringToByteArray(ht_operator_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/parameter.gif",     StringToByteArray(ht_parameter_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/property.gif",      StringToByteArray(ht_property_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/protectedmethod.gif", StringToByteArray(ht_protectedmethod_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/return.gif",        StringToByteArray(ht_return_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/static.gif",        StringToByteArray(ht_static_gif_binary_sequence));
			System.IO.File.WriteAllBytes(outputFolderPath + "images/struct.gif",        StringToByteArray(ht_struct_gif_binary_sequence));
	        System.IO.File.WriteAllBytes(outputFolderPath + "images/template.gif",      StringToByteArray(ht_template_gif_binary_sequence));
	        System.IO.File.WriteAllBytes(outputFolderPath + "images/typedef.gif",       StringToByteArray(ht_typedef_gif_bnary_sequence));
	        System.IO.File.WriteAllBytes(outputFolderPath + "images/union.gif",         StringToByteArray(ht_union_gif_binary_sequence));
		}


		//-----------------------------------------------------------------------------------------
		// FormatCode
		//-----------------------------------------------------------------------------------------
		public string FormatCode(string code)
		{
			// Null or empty input is returned as it is, so callers can get null back. Otherwise
			// every step is a plain string replacement that wraps a keyword in a blue font tag and
			// leaves the characters around it in place.
			if (code == null || String.IsNullOrEmpty(code))
			{
				return code;
			}
			// Keywords are colored only when bounded by a plain space, by &nbsp;, or by a
			// preceding ">" (the end of a tag). A keyword at the very start of the text, or next
			// to punctuation other than "(", stays uncolored.
			code = code.Replace(" public ", " <font color=\"blue\">public</font> ").Replace(" private ", " <font color=\"blue\">private</font> ");
			code = code.Replace(" protected ", " <font color=\"blue\">protected</font> ").Replace(" internal ", " <font color=\"blue\">internal</font> ");
			// Adjacent keywords are both colored, because each replacement keeps its trailing
			// space. For example, " public class " first becomes " <font
			// color="blue">public</font> class ", and " class " still matches on this line.
			code = code.Replace(" class ", " <font color=\"blue\">class</font> ").Replace(" enum ", " <font color=\"blue\">enum</font> ");
			code = code.Replace(" abstract ", " <font color=\"blue\">abstract</font> ").Replace(" sealed ", " <font color=\"blue\">sealed</font> ");
			code = code.Replace(" typeof ", " <font color=\"blue\">typeof</font> ").Replace(" nameof ", " <font color=\"blue\">nameof</font> ");
			// The "(" variants handle keywords written directly before a parenthesis, as in "
			// typeof(Foo)"; the parenthesis stays outside the font tag.
			code = code.Replace(" typeof(", " <font color=\"blue\">typeof</font>(").Replace(" nameof(", " <font color=\"blue\">nameof</font>(");
			code = code.Replace(" true ", " <font color=\"blue\">true</font> ").Replace(" false ", " <font color=\"blue\">false</font> ");
			code = code.Replace(" return ", " <font color=\"blue\">return</font> ").Replace(" null ", " <font color=\"blue\">null</font> ");
			code = code.Replace(" return(", " <font color=\"blue\">return</font>(").Replace(" void ", " <font color=\"blue\">void</font> ");
			code = code.Replace(" for ", " <font color=\"blue\">for</font> ").Replace(" do ", " <font color=\"blue\">do</font> ");
			code = code.Replace(" for(", " <font color=\"blue\">for</font>(").Replace(" do(", " <font color=\"blue\">do</font>(");
			code = code.Replace(" if ", " <font color=\"blue\">if</font> ").Replace(" else ", " <font color=\"blue\">else</font> ");
			code = code.Replace(" if(", " <font color=\"blue\">if</font>(").Replace(" elseif ", " <font color=\"blue\">elseif</font> ");
			code = code.Replace(" endfor ", " <font color=\"blue\">endfor</font>(").Replace(" endfor", " <font color=\"blue\">endfor</font>");
			// This pass handles text whose spaces were turned into &nbsp; entities, as ExtractCode
			// does with indentation and double spaces. A keyword matches here only with an entity
			// on both sides.
			code = code.Replace("&nbsp;public&nbsp;", "&nbsp;<font color=\"blue\">public</font>&nbsp;").Replace("&nbsp;private&nbsp;", "&nbsp;<font color=\"blue\">private</font>&nbsp;");
			code = code.Replace("&nbsp;protected&nbsp;", "&nbsp;<font color=\"blue\">protected</font>&nbsp;").Replace("&nbsp;internal&nbsp;", "&nbsp;<font color=\"blue\">internal</font>&nbsp;");
			code = code.Replace("&nbsp;class&nbsp;", "&nbsp;<font color=\"blue\">class</font>&nbsp;").Replace("&nbsp;enum&nbsp;", "&nbsp;<font color=\"blue\">enum</font>&nbsp;");
			// The sealed pattern here needs a trailing space after &nbsp;, so it matches only that
			// exact sequence.
			code = code.Replace("&nbsp;abstract&nbsp;", "&nbsp;<font color=\"blue\">abstract</font>&nbsp;").Replace("&nbsp;sealed&nbsp; ", "&nbsp;<font color=\"blue\">sealed</font>&nbsp;");
			code = code.Replace("&nbsp;typeof&nbsp;", "&nbsp;<font color=\"blue\">typeof</font>&nbsp;").Replace("&nbsp;nameof&nbsp;", "&nbsp;<font color=\"blue\">nameof</font>&nbsp;");
			code = code.Replace("&nbsp;typeof(", "&nbsp;<font color=\"blue\">typeof</font>(").Replace("&nbsp;nameof(", "&nbsp;<font color=\"blue\">nameof</font>(");
			code = code.Replace("&nbsp;true&nbsp;", "&nbsp;<font color=\"blue\">true</font>&nbsp;").Replace("&nbsp;false&nbsp;", "&nbsp;<font color=\"blue\">false</font>&nbsp;");
			code = code.Replace("&nbsp;return&nbsp;", "&nbsp;<font color=\"blue\">return</font>&nbsp;").Replace("&nbsp;null&nbsp;", "&nbsp;<font color=\"blue\">null</font>&nbsp;");
			code = code.Replace("&nbsp;return(", "&nbsp;<font color=\"blue\">return</font>(").Replace("&nbsp;void&nbsp;", "&nbsp;<font color=\"blue\">void</font>&nbsp;");
			code = code.Replace("&nbsp;for&nbsp;", "&nbsp;<font color=\"blue\">for</font>&nbsp;").Replace("&nbsp;do&nbsp;", "&nbsp;<font color=\"blue\">do</font>&nbsp;");
			code = code.Replace("&nbsp;for(", "&nbsp;<font color=\"blue\">for</font>(").Replace("&nbsp;do(", "&nbsp;<font color=\"blue\">do</font>(");
			code = code.Replace("&nbsp;if&nbsp;", "&nbsp;<font color=\"blue\">if</font>&nbsp;").Replace("&nbsp;else&nbsp;", "&nbsp;<font color=\"blue\">else</font>&nbsp;");
			code = code.Replace("&nbsp;if(", "&nbsp;<font color=\"blue\">if</font>(").Replace("&nbsp;elseif&nbsp;", "&nbsp;<font color=\"blue\">elseif</font>&nbsp;");
			code = code.Replace("&nbsp;endfor&nbsp;", "&nbsp;<font color=\"blue\">endfor</font>&nbsp;").Replace("&nbsp;endfor", "&nbsp;<font color=\"blue\">endfor</font>");
			// This pass colors a keyword that directly follows a tag. ExtractCode joins lines with
			// nothing in between, so a keyword that starts a line follows the ">" of a <br/> tag.
			// For example, "<br/>return&nbsp;x" becomes "<br/><font
			// color="blue">return</font>&nbsp;x".
			code = code.Replace(">public&nbsp;", "><font color=\"blue\">public</font>&nbsp;").Replace(">private&nbsp;", "><font color=\"blue\">private</font>&nbsp;");
			code = code.Replace(">protected&nbsp;", "><font color=\"blue\">protected</font>&nbsp;").Replace(">internal&nbsp;", "><font color=\"blue\">internal</font>&nbsp;");
			code = code.Replace(">class&nbsp;", "><font color=\"blue\">class</font>&nbsp;").Replace(">enum&nbsp;", "><font color=\"blue\">enum</font>&nbsp;");
			code = code.Replace(">abstract&nbsp;", "><font color=\"blue\">abstract</font>&nbsp;").Replace(">sealed&nbsp; ", "><font color=\"blue\">sealed</font>&nbsp;");
			code = code.Replace(">typeof&nbsp;", "><font color=\"blue\">typeof</font>&nbsp;").Replace(">nameof&nbsp;", "><font color=\"blue\">nameof</font>&nbsp;");
			code = code.Replace(">typeof(", "><font color=\"blue\">typeof</font>(").Replace(">nameof(", "><font color=\"blue\">nameof</font>(");
			code = code.Replace(">true&nbsp;", "><font color=\"blue\">true</font>&nbsp;").Replace(">false&nbsp;", "><font color=\"blue\">false</font>&nbsp;");
			code = code.Replace(">return&nbsp;", "><font color=\"blue\">return</font>&nbsp;").Replace(">null&nbsp;", "><font color=\"blue\">null</font>&nbsp;");
			code = code.Replace(">return(", "><font color=\"blue\">return</font>(").Replace(">void&nbsp;", "><font color=\"blue\">void</font>&nbsp;");
			code = code.Replace(">for&nbsp;", "><font color=\"blue\">for</font>&nbsp;").Replace(">do&nbsp;", "><font color=\"blue\">do</font>&nbsp;");
			code = code.Replace(">for(", "><font color=\"blue\">for</font>(").Replace(">do(", "><font color=\"blue\">do</font>(");
			code = code.Replace(">if&nbsp;", "><font color=\"blue\">if</font>&nbsp;").Replace(">else&nbsp;", "><font color=\"blue\">else</font>&nbsp;");
			code = code.Replace(">if(", "><font color=\"blue\">if</font>(").Replace(">elseif&nbsp;", "><font color=\"blue\">elseif</font>&nbsp;");
			code = code.Replace(">endfor&nbsp", "><font color=\"blue\">endfor</font>&nbsp").Replace(">endfor", "><font color=\"blue\">endfor</font>");
			return code;
		}


		//-----------------------------------------------------------------------------------------
		// FormatText
		//-----------------------------------------------------------------------------------------
		public string FormatText(string text)
		{
			// Null or empty text is returned as it is. Otherwise <c> spans become code spans, and
			// each self-closing <see cref="..." /> reference is resolved against the DockerTree,
			// so links appear only after ReadMembers has run.
			if (text == null || String.IsNullOrEmpty(text))
			{
				return text;
			}
			text = text.Replace("<c>", "<span class=\"code\">").Replace("</c>", "</span>");
			// The search for the closing quote starts 10 characters after the opening tag, on the
			// quote that opens the cref value. Math.Min keeps that start index inside the string,
			// including when no tag was found and p_idx1 is -1.
			int p_idx1 = text.IndexOf("<see cref=\"");
			int p_idx2 = text.IndexOf("\" />", System.Math.Min(text.Length - 1, p_idx1 + 10));
			// The loop runs while an opening tag comes before a closing "\" />" that fits inside
			// the text. The +4 makes replaceArea include the whole four-character terminator.
			while (p_idx1 >= 0 && p_idx2 > 0 && p_idx1 < p_idx2 && p_idx2 + 4 <= text.Length)
			{
				string replaceArea = text.Substring(p_idx1, p_idx2 + 4 - p_idx1);
				string replaceTo = "";
				// The cref is looked up first as a type, with the T: and !: prefixes removed. Only
				// when no type matches is it looked up as a member, with the F:, P:, M: and E:
				// prefixes removed.
				DockerNode n = DockerTree.Instance.FindDockerNode(replaceArea.Replace("<see cref=\"", "").Replace("\" />", "").Replace("T:", "").Replace("!:", ""));
				TypeMemberDockerNode m = null;
				if (n == null)
				{
					m = DockerTree.Instance.FindTypeMemberDockerNode(replaceArea.Replace("<see cref=\"", "").Replace("\" />", "").Replace("F:", "").Replace("P:", "").Replace("M:", "").Replace("E:", ""));
				}
				if (n != null)
				{
					// A resolved reference becomes a link to a page named after the cref, relative
					// to the current page. Example: <see cref="T:Ns.Foo" /> gets the href
					// "./T:Ns.Foo.html" here, and the prefix removal below turns it into
					// "./Ns.Foo.html".
					replaceTo = TypeMemberDockerNode.CalculateDisplayFriendlyName(replaceArea, "Constructor", false).Replace("<see cref=\"", "<a href=\"./" + replaceArea.Replace("<see cref=\"", "").Replace("\" />", "") + ".html\">").Replace("\" />", "</a>");
				}
				else if (m != null)
				{
					replaceTo = TypeMemberDockerNode.CalculateDisplayFriendlyName(replaceArea, "Constructor", false).Replace("<see cref=\"", "<a href=\"./" + replaceArea.Replace("<see cref=\"", "").Replace("\" />", "") + ".html\">").Replace("\" />", "</a>");
				}
				else
				{
					// An unresolved reference is kept as its cref text inside a code span, so a
					// reference to a type outside the tree, such as T:System.String, shows as
					// "System.String" without a link.
					replaceTo = replaceArea.Replace("<see cref=\"", "<span class=\"code\">").Replace("\" />", "</span>");
				}
				replaceTo = replaceTo.Replace("T:", "").Replace("!:", "").Replace("F:", "").Replace("P:", "").Replace("M:", "").Replace("E:", "");
				// Replace swaps every identical reference in the text at once. The search then
				// restarts from the beginning, because the text has changed length.
				text = text.Replace(replaceArea, replaceTo);
				p_idx1 = text.IndexOf("<see cref=\"");
				p_idx2 = text.IndexOf("\" />", System.Math.Min(text.Length - 1, p_idx1 + 10));
			}
			return text;
		}


		//-----------------------------------------------------------------------------------------
		// ExtractCode
		//-----------------------------------------------------------------------------------------
		public string ExtractCode(ref string text)
		{
			// Splits the first <code>...</code> block off the given text. The block is removed
			// from the caller's string through ref, and its contents are returned as HTML with
			// their indentation kept. Null or empty text is returned as it is; text without a
			// block makes the method return an empty string and leaves the text unchanged.
			if (text == null || String.IsNullOrEmpty(text))
			{
				return text;
			}
			string code = "";
			int p_idx1 = text.IndexOf("<code>");
			// The search for the closing tag starts 6 characters in, just past "<code>", so the
			// closing tag must come after the opening one.
			int p_idx2 = text.IndexOf("</code>", System.Math.Min(text.Length - 1, p_idx1 + 6));
			if (p_idx1 >= 0 && p_idx2 > 0 && p_idx1 < p_idx2 && p_idx2 + 7 <= text.Length)
			{
				code = text.Substring(p_idx1, p_idx2 + 7 - p_idx1);
				// Replace removes every identical copy of the block, not only the first. If one
				// example repeats the same code block, all copies vanish from the prose but only
				// one is returned.
				text = text.Replace(code, "");
				code = code.Replace("<code>", "").Replace("</code>", "");
				// spaceCount ends up as the smallest indent among the non-empty lines, capped at
				// 32. Example: lines indented by 8 and 12 spaces give 8, so the second line keeps
				// its extra four positions.
				int spaceCount = 32;
				string[] lines = code.Split('\n');
				if (lines.Length > 0)
				{
					// Calculate how much initial space need to be removed to implement formatting
					for (int i = 0; i < lines.Length; i++)
					{
						if (lines[i].Length == 0)
						{
							continue;
						}
						// A line made only of spaces counts too, with its full length as its
						// indent, so it can lower the indent removed from every other line.
						int frontSpaceLines = 0;
						while(frontSpaceLines < lines[i].Length && lines[i][frontSpaceLines] == ' ')
						{
							frontSpaceLines++;
						}
						if (frontSpaceLines < spaceCount)
						{
							spaceCount = frontSpaceLines;
						}
					}
					// Lines are joined with nothing in between, so the only line breaks left in
					// the result are <br /> tags inside the code itself.
					code = "";
					// Remove space
					for (int i = 0; i < lines.Length; i++)
					{
						// After the common indent is removed, one more leading space becomes
						// &nbsp; so it is not collapsed. Example: with an indent of 4, "      x"
						// (6 spaces) becomes "&nbsp; x".
						if (lines[i].Length > spaceCount)
						{
							if (lines[i][spaceCount] == ' ')
							{
								code += "&nbsp;" + lines[i].Substring(spaceCount + 1);
							}
							else
							{
								code += lines[i].Substring(spaceCount);
							}
						}
						else if (lines[i].Length > 0)
						{
							// Only lines made entirely of spaces reach this branch, because every
							// other non-empty line has at least spaceCount leading spaces; the
							// first of their spaces becomes &nbsp;.
							if (lines[i][0] == ' ')
							{
								code += "&nbsp;" + lines[i].Substring(1);
							}
							else
							{
								code += lines[i];
							}
						}
					}
				}
				// <br /> tags are written as "<br/>". Either way, the next line then starts right
				// after a ">", where FormatCode's last pass can color a keyword at the start of
				// the line.
				code = code.Replace("\n", "").Replace("<br />", "<br/>");
			}
			// Runs even when no code block was found; each pair of spaces becomes " &nbsp;" so
			// HTML keeps the runs of blanks. Example: four spaces become " &nbsp; &nbsp;".
			code = code.Replace("  ", " &nbsp;");
			return code;
		}


		//-----------------------------------------------------------------------------------------
		// StringToByteArray
		//-----------------------------------------------------------------------------------------
		public static byte[] StringToByteArray(string hex)
		{
			// Turns a string of hex digit pairs into bytes, two digits per byte; for example
			// "0A1F" gives {0x0A, 0x1F}. Null or empty input gives an empty array. The length must
			// be even: with an odd count, the last Substring call reads one character past the end
			// and throws. A character that is not a hex digit makes Convert.ToByte throw.
			if (hex == null || hex.Length == 0)
			{
				return new byte[0];
			}
			// Shifting right by one halves the length, and i >> 1 maps each even string index to
			// its byte slot.
			byte[] arr = new byte[hex.Length >> 1];
			for (int i = 0; i < hex.Length; i += 2)
			{
				arr[i >> 1] = System.Convert.ToByte(hex.Substring(i, 2), 16);
			}
			return arr;
		}


		//-----------------------------------------------------------------------------------------
		// WriteWelcomFile
		//-----------------------------------------------------------------------------------------
		private void WriteWelcomeFile(string outputFolderPath, XmlNode assemblyNode)
		{
			// Creates the members folder, which also receives every namespace, type and member
			// page, so this call has to come before WriteIndexFile. The details frame of the index
			// shows this welcome page first.
			System.IO.DirectoryInfo outputMembersDir = new System.IO.DirectoryInfo(outputFolderPath + "members/");
			if (!outputMembersDir.Exists)
			{
				outputMembersDir.Create();
			}
			string libraryName = GetAssemblyName(assemblyNode);
			// StreamWriter opens the file for overwriting, so each run replaces the previous
			// welcome page.
			using (System.IO.StreamWriter file = new System.IO.StreamWriter(outputFolderPath + "members/welcome.html"))
		    {
				file.WriteLine("<html>");
				file.WriteLine("  <header>");
				file.WriteLine("    <title>Auto generated library help for library: " + libraryName + "</title>");
				file.WriteLine(HtmlStyle());
				file.WriteLine("  </header>");
				file.WriteLine("  <body>");
				file.WriteLine("    <font size=\"+2\">Welcome to library documatation for library: " + libraryName + "</font>");
				file.WriteLine("  </body>");
				file.WriteLine("</html>");
		    }
		}


		//-----------------------------------------------------------------------------------------
		// WriteIndexFile
		//-----------------------------------------------------------------------------------------
		private void WriteIndexFile(string outputFolderPath, XmlNode assemblyNode)
		{
			DockerTree docker = DockerTree.Instance;
			// If the tree has no top-level nodes, no index file is written at all, although the
			// icons and the welcome page already exist.
			if (docker.Types.Count == 0)
			{
				return;
			}
			string libraryName = GetAssemblyName(assemblyNode);
			// _index.html sits in the output folder itself, so its links point into ./members/ and
			// ./images/, while pages inside members use ../images/.
			using (System.IO.StreamWriter file = new System.IO.StreamWriter(outputFolderPath + "_index.html"))
		    {
				file.WriteLine("<html>");
				file.WriteLine("  <header>");
				file.WriteLine("    <title>Auto generated library help for library: " + libraryName + "</title>");
				file.WriteLine(HtmlStyle());
				// toggle_visibility switches an element between display none and block.
				// WriteTypeNode calls it from each namespace row, passing the id of the hidden div
				// that holds that namespace's children.
				file.WriteLine("    <script type=\"text/javascript\">");
				file.WriteLine("    //<!--");
                file.WriteLine("        function toggle_visibility(id) {");
                file.WriteLine("           var e = document.getElementById(id);");
                file.WriteLine("           if(e.style.display == 'block')");
                file.WriteLine("              e.style.display = 'none';");
                file.WriteLine("           else");
                file.WriteLine("              e.style.display = 'block';");
                file.WriteLine("        }");
				file.WriteLine("     //-->");
                file.WriteLine("  </script>");
				file.WriteLine("  </header>");
				file.WriteLine("  <body>");
				file.WriteLine("    <font size=\"+2\"><b>Auto generated library help for library: " + libraryName + "</b></font>");
				file.WriteLine("    <div id=\"layout\">");
				// Heights and widths are given twice: browsers that understand calc use the second
				// value, and others keep the first.
				file.WriteLine("      <div id=\"indexpanel\" style=\"width:250px; height: 50vh; height: calc(100vh - 7em); position:absolute; left:8px;\">");
				file.WriteLine("        <p><font size=\"+1\"><b>Content</b></font></p>");
				file.WriteLine("        <div id=\"index\" class=\"compact\" style=\"overflow:auto; height:inherit;\">");
		        try
		        {
					// Sorting reorders the tree's own list, comparing Name with culture-sensitive
					// string comparison. An exception anywhere in the recursive writing skips the
					// remaining top-level nodes, but the closing tags below are still written.
					docker.Types.Sort((DockerNode d1, DockerNode d2) => { return d1.Name.CompareTo(d2.Name); });
					foreach (DockerNode dn in docker.Types)
		            {
						// The indent passed here is ten plain spaces, which HTML collapses, so the
						// visible nesting in the index comes only from the &nbsp; pairs that
						// WriteTypeNode adds at each level.
						WriteTypeNode(file, "          ", dn, outputFolderPath, assemblyNode);
		            }
		        }
		        catch (Exception e)
		        {
		            Console.WriteLine(e.Message);
		        }
				file.WriteLine("        </div>");
				file.WriteLine("      </div>");
				file.WriteLine("      <div id=\"contentpanel\" style=\"position:absolute; left:275px; width: 50vh; width: calc(100vw - 290px); height: 50vh; height: calc(100vh - 7em);\">");
				file.WriteLine("        <p><font size=\"+1\"><b>Details</b></font><br/></p>");
				// The frame's name must match the target="contentrfame" that WriteTypeNode puts on
				// every index link, so that clicked pages open inside this frame.
				file.WriteLine("        <iframe id=\"contentrfame\" name=\"contentrfame\" style=\"overflow:auto; width:inherit; height:inherit; border-color:#F8F8F8; border-style:groove; border-width:1px;\" src=\"./members/welcome.html\"></iframe>");
				file.WriteLine("      </div>");
				file.WriteLine("    </div>");
				file.WriteLine("  </body>");
				file.WriteLine("</html>");
			}
		}


		//-----------------------------------------------------------------------------------------
		// WriteTypeNode
		//-----------------------------------------------------------------------------------------
		private void WriteTypeNode(System.IO.StreamWriter indexFile, string indent, DockerNode dn, string outputFolderPath, XmlNode assemblyNode)
		{
			// Writes one index row for a node, writes that node's own page into members, and then
			// recurses into its children, so the whole index and page set comes from a single walk
			// of the tree. A null node is skipped.
			if (dn == null)
			{
				return;
			}
			dn.CalculateDisplayFriendlyName();
			// safeFileName names the node's page in members. For a namespace it is also the id of
			// the hidden div that holds its children, which links the row's OnClick toggle to that
			// div.
			string safeFileName = dn.GetSafeFileName();
			string assemblyName = GetAssemblyName(assemblyNode);
			string nameSpace = dn.GetDisplayNamespace();
			if (dn.NodeType == DockerNodeType.Namespace)
			{
				// A namespace row toggles its children when clicked and also links to the
				// namespace page. The indent grows by two &nbsp; here and by two more in each
				// child call, so a namespace's children sit four entities deeper than the
				// namespace, and a type's children sit two deeper.
				string namespaceImg = "<img title=\"namespaceImg\" id=\"namespaceImg\" alt=\"[N]\" src=\"./images/namespace.gif\"></img> ";
				indexFile.WriteLine("          <div class=\"compact\" OnClick=\"javascript:toggle_visibility('" + safeFileName + "');\">" + indent + "&nbsp;&diams;&nbsp;<a href=\"./members/" + safeFileName + ".html\" target=\"contentrfame\"><nobr>" + namespaceImg + dn.FriendlyDisplayName + "</nobr></a></div></br>");
				indent += "&nbsp;&nbsp;";
			}
			else
			{
				//*** XAMLC method begins ***
				string typeImg = "";
				// The icon follows the first of struct, class, typedef and enum found anywhere in
				// Term, tested in that order; with no Term or no match, the row has no icon.
				// Example: Term "public static class" gets the class icon.
				if (dn.Term != null && dn.Term.Contains("struct")) { typeImg += "<img title=\"structImg\" id=\"structImg\" alt=\"[S]\" src=\"./images/struct.gif\"></img> "; }
				else if (dn.Term != null && dn.Term.Contains("class")) { typeImg += "<img title=\"classImg\" id=\"classImg\" alt=\"[C]\" src=\"./images/class.gif\"></img> "; }
				else if (dn.Term != null && dn.Term.Contains("typedef")) { typeImg += "<img title=\"typedefImg\" id=\"typedefImg\" alt=\"[D]\" src=\"./images/typedef.gif\"></img> "; }
				else if (dn.Term != null && dn.Term.Contains("enum")) { typeImg += "<img title=\"enumImg\" id=\"enumImg\" alt=\"[E]\" src=\"./images/enum.gif\"></img> "; }
				indexFile.WriteLine("          <div class=\"compact\">" + indent + "&nbsp;&nbsp;&bull;&nbsp;<a href=\"./members/" + safeFileName + ".html\" target=\"contentrfame\"><nobr>" + typeImg + dn.FriendlyDisplayName + "</nobr></a></div></br>");
				//*** XAMLC method ends ***
			}
			// A namespace page lists its child namespaces and types as plain text only, with no
			// links to them.
			if (dn.NodeType == DockerNodeType.Namespace)
			{
				try
				{
					// The namespace page is written under the same safe name that the index row
					// links to.
					using (System.IO.StreamWriter file2 = new System.IO.StreamWriter(outputFolderPath + "members/" + safeFileName + ".html"))
			        {
						file2.WriteLine("<html>");
						file2.WriteLine("  <header>");
						file2.WriteLine("    <title>Auto generated library help for library element: " + dn.FriendlyDisplayName + "</title>");
						file2.WriteLine(HtmlStyle());
						file2.WriteLine("  </header>");
						file2.WriteLine("  <body>");
						file2.WriteLine("    <img title=\"namespaceImg\" id=\"namespaceImg\" alt=\"[N]\" src=\"../images/namespace.gif\"></img> <font size=\"+2\">Namespace: " + nameSpace + "</font><br/>");
						// Children are sorted before they are listed; the later sort for the index
						// finds the list already in order.
						dn.ChildTypes.Sort((DockerNode d1, DockerNode d2) => { return d1.Name.CompareTo(d2.Name); });
						file2.WriteLine("    <h4>Subordinated namespaces</h4>");
						int countNameSpaces = 0;
						foreach (DockerNode n in dn.ChildTypes)
						{
							if (n.NodeType == DockerNodeType.Namespace)
							{
								file2.WriteLine("    <p class=\"compact\">" + DockerNode.CalculateDisplayFriendlyName(n.Name) + "</p>");
								countNameSpaces++;
							}
						}
						if (countNameSpaces == 0)
						{
							file2.WriteLine("    <p>-</p>");
						}
						file2.WriteLine("    <h4>Subordinated types</h4>");
						int countTypes = 0;
						foreach (DockerNode t in dn.ChildTypes)
						{
							if (t.NodeType != DockerNodeType.Namespace)
							{
								string staticImg = "";
								if (t.Term != null && t.Term.Contains("static"))
								{
									staticImg += "<img title=\"staticImg\" id=\"staticImg\" alt=\"[S]\" src=\"../images/static.gif\"></img> ";
								}
								string typeText = "Type";
								if (t.Term != null)
								{
									typeText = t.Term;
									// The kind label replaces the raw Term only when a kind
									// keyword is found; otherwise the whole Term text serves as
									// the label.
									if (t.Term.Contains("struct")) { typeText = "Structure "; staticImg += "<img title=\"structImg\" id=\"structImg\" alt=\"[S]\" src=\"../images/struct.gif\"></img> "; }
									else if (t.Term.Contains("class")) { typeText = "Class "; staticImg += "<img title=\"classImg\" id=\"classImg\" alt=\"[C]\" src=\"../images/class.gif\"></img> "; }
									else if (t.Term.Contains("typedef")) { typeText = "Typedef "; staticImg += "<img title=\"typedefImg\" id=\"typedefImg\" alt=\"[D]\" src=\"../images/typedef.gif\"></img> "; }
									else if (t.Term.Contains("enum")) { typeText = "Enum "; staticImg += "<img title=\"enumImg\" id=\"enumImg\" alt=\"[E]\" src=\"../images/enum.gif\"></img> "; }
								}
								// The access word shown is the first of private, internal,
								// protected and public that Term contains. Example: Term
								// "protected internal class" prints "internal Class " before the
								// name, because internal is tested before protected. Private and
								// internal types are listed on this page even though the index
								// leaves them out.
								if (t.Term != null && t.Term.Contains("private"))
								{
									file2.WriteLine("    <p class=\"compact\">" + staticImg + "private " + typeText + DockerNode.CalculateDisplayFriendlyName(t.Name) + "</p>");
								}
								else if (t.Term != null && t.Term.Contains("internal"))
								{
									file2.WriteLine("    <p class=\"compact\">" + staticImg + "internal " + typeText + DockerNode.CalculateDisplayFriendlyName(t.Name) + "</p>");
								}
								else if (t.Term != null && t.Term.Contains("protected"))
								{
									file2.WriteLine("    <p class=\"compact\">" + staticImg + "protected " + typeText + DockerNode.CalculateDisplayFriendlyName(t.Name) + "</p>");
								}
								else if (t.Term != null && t.Term.Contains("public"))
								{
									file2.WriteLine("    <p class=\"compact\">" + staticImg + "public " + typeText + DockerNode.CalculateDisplayFriendlyName(t.Name) + "</p>");
								}
								else
								{
									file2.WriteLine("    <p class=\"compact\">" + staticImg + typeText + DockerNode.CalculateDisplayFriendlyName(t.Name) + "</p>");
								}
								countTypes++;
							}
						}
						if (countTypes == 0)
						{
							file2.WriteLine("    <p>-</p>");
						}
						file2.WriteLine("  </body>");
						file2.WriteLine("</html>");
			        }
				}
		        catch (Exception e)
		        {
		            // A failure while writing one page is printed and skipped, so the rest of the
		            // walk still runs; the partly written page stays on disk.
		            Console.WriteLine(e.Message);
		        }
			}
			else
			{
				try
				{
					// Which sections a type page gets depends on Term. Enum and typedef types skip
					// Syntax, Constructors, Properties, Methods, Events and Examples. Enums keep
					// the Fields section and typedefs do not. Summary and Remarks are always
					// written.
					using (System.IO.StreamWriter file2 = new System.IO.StreamWriter(outputFolderPath + "members/" + safeFileName + ".html"))
			        {
						file2.WriteLine("<html>");
						file2.WriteLine("  <header>");
						file2.WriteLine("    <title>Auto generated library help for library element: " + dn.FriendlyDisplayName + "</title>");
						file2.WriteLine(HtmlStyle());
						file2.WriteLine("  </header>");
						file2.WriteLine("  <body>");
						if (dn.NodeType == DockerNodeType.Namespace)
						{
							file2.WriteLine("    <font size=\"+2\">Namespace: " + dn.Name + "</font><br/>");
						}
						else if (dn.NodeType == DockerNodeType.Type)
						{
							string staticImg = "";
							if (dn.Term != null && dn.Term.Contains("static"))
							{
								staticImg += "<img title=\"staticImg\" id=\"staticImg\" alt=\"[S]\" src=\"../images/static.gif\"></img> ";
							}
							string typeText = "Type";
							if (dn.Term != null)
							{
								typeText = dn.Term;
								if (dn.Term.Contains("struct")) { typeText = "Structure"; staticImg += "<img title=\"structImg\" id=\"structImg\" alt=\"[S]\" src=\"../images/struct.gif\"></img> "; }
								else if (dn.Term.Contains("class")) { typeText = "Class"; staticImg += "<img title=\"classImg\" id=\"classImg\" alt=\"[C]\" src=\"../images/class.gif\"></img> "; }
								else if (dn.Term.Contains("typedef")) { typeText = "Typedef"; staticImg += "<img title=\"typedefImg\" id=\"typedefImg\" alt=\"[D]\" src=\"../images/typedef.gif\"></img> "; }
								else if (dn.Term.Contains("enum")) { typeText = "Enum"; staticImg += "<img title=\"enumImg\" id=\"enumImg\" alt=\"[E]\" src=\"../images/enum.gif\"></img> "; }
							}
							// Example: Term "public static class" gives the static and class icons
							// followed by a heading that starts with "Class: ".
							file2.WriteLine("    " + staticImg + "<font size=\"+2\">" + typeText + ": " + dn.FriendlyDisplayName + "</font><br/>");
							file2.WriteLine("    <h4>Summary</h4>");
							// FormatText returns null for a null summary, and IsNullOrEmpty turns
							// that into the "-" placeholder used for every empty section.
							string formattedSummary = FormatText(dn.Summary);
							if (String.IsNullOrEmpty(formattedSummary) == false)
							{
								file2.WriteLine("    <p>" + formattedSummary + "</p>");
							}
							else
							{
								file2.WriteLine("    <p>-</p>");
							}
							file2.WriteLine("    <p><b>Namespace:</b> " + nameSpace + "</p>");
							file2.WriteLine("    <p><b>Assembly:</b> " + assemblyName + "</p>");
							if (dn.Term == null || (!dn.Term.Contains("enum") && !dn.Term.Contains("typedef")))
							{
								// The inner markup of the code tag goes to FormatCode directly,
								// without ExtractCode, so its indentation is not adjusted.
								if (dn.Code != null && String.IsNullOrEmpty(dn.Code) == false)
								{
									file2.WriteLine("    <h4>Syntax</h4>");
									//*** XAMLC method begins ***
									file2.WriteLine("    <table class=\"typemembertable\"><tr><td><span class=\"code\">" + FormatCode(dn.Code) + "</span></td></tr></table>");
									//*** XAMLC method ends ***
								}
							}
							if (dn.Term == null || (!dn.Term.Contains("enum") && !dn.Term.Contains("typedef")))
							{
								file2.WriteLine("    <h4>Constructors</h4>");
								// The Count methods decide between a table and the "No public ..."
								// sentence. The rows themselves are filtered again below, by #ctor
								// in the name and by private or internal in Term.
								if (dn.CountExportedCreatorMethodMember() > 0)
								{
									file2.WriteLine(
										"    <table class=\"typemembertable\">\n" +
										"      <tr class=\"typememberrow_greay\">\n" +
										"        <td class=\"typemembercell\" width=\"40px\">&nbsp;</td><td><b>Constructor</b></td>" +
										"        <td class=\"typemembercell\" width=\"40px\">&nbsp;</td><td><b>Description</b></td>\n" +
										"      </tr>"
									);
									foreach (TypeMemberDockerNode tm in dn.MethodMember)
									{
										// Below added for XAMLC
										if (tm.Term != null && (tm.Term.Contains("private") || tm.Term.Contains("internal")))
										{
											continue;
										}
										// Documentation IDs name instance constructors #ctor, so
										// this test separates constructors from the Methods table
										// below, which takes the rest of the same MethodMember
										// list.
										if (tm.Name != null && tm.Name.Contains("#ctor"))
										{
											tm.FriendlyDisplayName = TypeMemberDockerNode.CalculateDisplayFriendlyName(tm.Name, dn.FriendlyDisplayName, true);
											// A member page is named after the type's safe name
											// followed by the member's own safe name. It is linked
											// relative to the type page, because both live in
											// members.
											string safeFileNameForTypeMember = safeFileName + "." + tm.GetSafeFileName(dn.Name) + ".html";
											file2.WriteLine(
												"      <tr class=\"typememberrow\">\n" +
												"        <td class=\"typemembercell\" style=\"text-align: right;\"><img title=\"methodImg\" id=\"methodImg\" alt=\"[C]\" src=\"../images/method.gif\"></td>\n" +
												"        <td class=\"typemembercell\"><a href=\"./" + safeFileNameForTypeMember + "\">" + (tm.FriendlyDisplayName == null ? "&nbsp;" : tm.FriendlyDisplayName) + "</td>\n" +
												"        <td class=\"typemembercell\" colspan=\"2\">" + (tm.Summary == null ? "&nbsp;" : FormatText(tm.Summary)) + "</a></td>\n" +
												"      </tr>"
											);
											// Each parameter gets its own row under the
											// constructor, followed by a return row when the
											// documentation has a returns entry.
											foreach (StringAssociation sa in tm.Parameters)
											{
												file2.WriteLine(
													"      <tr class=\"typememberrow\">\n" +
													"        <td class=\"blankcell\">&nbsp;</td><td class=\"typemembercell\" colspan=\"2\"><img title=\"parameterImg\" id=\"parameterImg\" alt=\"[P]\" src=\"../images/parameter.gif\"> <i>Param: " + (sa.Name == null || String.IsNullOrEmpty(sa.Name) ? "" : sa.Name) + "</i></td>" + 
													"<td class=\"typemembercell\"><i>" + (sa.Value == null || String.IsNullOrEmpty(sa.Value) ? "" : FormatText(sa.Value)) + "</i></td>\n" + 
													"      </tr>"
												);
											}
											if (tm.Returns != null && String.IsNullOrEmpty(tm.Returns) == false)
											{
												file2.WriteLine(
													"      <tr class=\"typememberrow\">\n" +
													"        <td class=\"blankcell\">&nbsp;</td><td class=\"typemembercell\" colspan=\"2\"><img title=\"returnImg\" id=\"returnImg\" alt=\"[R]\" src=\"../images/return.gif\"> <i>Return</i>" +
													"<td class=\"typemembercell\"><i>" + FormatText(tm.Returns) + "</i></td>\n" + 
													"      </tr>"
												);
											}
											// Every listed constructor and method also gets a page
											// of its own; properties, fields and events appear
											// only in their tables.
											WriteTypeMemberNode(tm, outputFolderPath + "members/" + safeFileNameForTypeMember, "Constructor", dn.Name, nameSpace, assemblyNode);
										}
									}
									file2.WriteLine("    </table>");
								}
								else
								{
									file2.WriteLine("    <p>No public constructors available.</p>");
								}
							}
							if (dn.Term == null || (!dn.Term.Contains("enum") && !dn.Term.Contains("typedef")))
							{
								file2.WriteLine("    <h4>Properties</h4>");
								if (dn.CountExportedPropertyMember() > 0)
								{
									file2.WriteLine(
										"    <table class=\"typemembertable\">\n" + 
										"      <tr class=\"typememberrow_greay\">\n" + 
										"        <td class=\"typemembercell\" width=\"40px\">&nbsp;</td><td><b>Property</b></td><td><b>Description</b></td>\n" + 
										"      </tr>"
									);
									foreach (TypeMemberDockerNode tm in dn.PropertyMember)
									{
										// The friendly name is set before the private or internal
										// check, so hidden properties get it assigned even though
										// no row is written for them.
										tm.FriendlyDisplayName = TypeMemberDockerNode.CalculateDisplayFriendlyName(tm.Name, dn.FriendlyDisplayName, false);
										string typeMemberImg = "<img title=\"propertyImg\" id=\"propertyImg\" alt=\"[P]\" src=\"../images/property.gif\"></img>";
										if (tm.Term != null && tm.Term.Contains("static")) { typeMemberImg = "<img title=\"staticImg\" id=\"staticImg\" alt=\"[S]\" src=\"../images/static.gif\"></img>" + typeMemberImg; }
										if (tm.Term != null && (tm.Term.Contains("private") || tm.Term.Contains("internal")))
										{
											continue; // For XAMLC
										}
										file2.WriteLine(
											"      <tr class=\"typememberrow\">\n" +
											"        <td class=\"typemembercell\" style=\"text-align: right;\">" + typeMemberImg + "</td>\n" +
											"        <td class=\"typemembercell\">" + (tm.FriendlyDisplayName == null ? "&nbsp;" : tm.FriendlyDisplayName) + "</td>\n" +
											"        <td class=\"typemembercell\">" + (tm.Summary == null ? "&nbsp;" : FormatText(tm.Summary)) + "</td>\n" +
											"      </tr>"
										);
									}
									file2.WriteLine("    </table>");
								}
								else
								{
									file2.WriteLine("    <p>No public properties available.</p>");
								}
							}
							if (dn.Term == null || (!dn.Term.Contains("enum") && !dn.Term.Contains("typedef")))
							{
								file2.WriteLine("    <h4>Methods</h4>");
								// The Methods table uses the same MethodMember list as
								// Constructors and takes the entries whose name lacks #ctor.
								if (dn.CountExportedNonCreatorMethodMember() > 0)
								{
									file2.WriteLine(
										"    <table class=\"typemembertable\">\n" + 
										"      <tr class=\"typememberrow_greay\">\n" +
										"        <td class=\"typemembercell\" width=\"40px\">&nbsp;</td><td><b>Method</b></td>" + 
										"        <td class=\"typemembercell\" width=\"40px\">&nbsp;</td><td><b>Description</b></td>\n" + 
										"      </tr>"
									);
									foreach (TypeMemberDockerNode tm in dn.MethodMember)
									{
										// Below added for XAMLC
										if (tm.Term != null && (tm.Term.Contains("private") || tm.Term.Contains("internal")))
										{
											continue;
										}
										// A member with no name is treated as a method, not as a
										// constructor.
										if (tm.Name == null || tm.Name.Contains("#ctor") == false)
										{
											tm.FriendlyDisplayName = TypeMemberDockerNode.CalculateDisplayFriendlyName(tm.Name, dn.FriendlyDisplayName, true);
											string safeFileNameForTypeMember = safeFileName + "." + tm.GetSafeFileName(dn.Name) + ".html";
											string typeMemberImg = "<img title=\"methodImg\" id=\"methodImg\" alt=\"[P]\" src=\"../images/method.gif\">";
											if (tm.Term != null && tm.Term.Contains("static")) { typeMemberImg = "<img title=\"staticImg\" id=\"staticImg\" alt=\"[S]\" src=\"../images/static.gif\"></img>" + typeMemberImg; }
											file2.WriteLine(
												"      <tr class=\"typememberrow\">\n" +
												"        <td class=\"typemembercell\" style=\"text-align: right;\">" + typeMemberImg + "</td>\n" +
												"        <td class=\"typemembercell\"><a href=\"./" + safeFileNameForTypeMember + "\">" + (tm.FriendlyDisplayName == null ? "&nbsp;" : tm.FriendlyDisplayName) + "</a></td>\n" +
												"        <td class=\"typemembercell\" colspan=\"2\">" + (tm.Summary == null ? "&nbsp;" : FormatText(tm.Summary)) + "</td>\n" +
												"      </tr>"
												);
											foreach (StringAssociation sa in tm.Parameters)
											{
												file2.WriteLine(
													"      <tr class=\"typememberrow\">\n" +
													"        <td class=\"blankcell\">&nbsp;</td><td class=\"typemembercell\" colspan=\"2\"><img title=\"parameterImg\" id=\"parameterImg\" alt=\"[P]\" src=\"../images/parameter.gif\"> <i>Param: " + (sa.Name == null || String.IsNullOrEmpty(sa.Name) ? "" : sa.Name) + "</i></td>" + 
													"<td class=\"typemembercell\"><i>" + (sa.Value == null || String.IsNullOrEmpty(sa.Value) ? "" : FormatText(sa.Value)) + "</i></td>\n" + 
													"      </tr>"
												);
											}
											if (tm.Returns != null && String.IsNullOrEmpty(tm.Returns) == false)
											{
												file2.WriteLine(
													"      <tr class=\"typememberrow\">\n" +
													"        <td class=\"blankcell\">&nbsp;</td><td class=\"typemembercell\" colspan=\"2\"><img title=\"returnImg\" id=\"returnImg\" alt=\"[P]\" src=\"../images/return.gif\"> <i>Return</i>" +
													"<td class=\"typemembercell\"><i>" + FormatText(tm.Returns) + "</i></td>\n" + 
													"      </tr>"
												);
											}
											// Passes the label Method, which the member page shows
											// in front of the name.
											WriteTypeMemberNode(tm, outputFolderPath + "members/" + safeFileNameForTypeMember, "Method", dn.Name, nameSpace, assemblyNode);
										}
									}
									file2.WriteLine("    </table>");
								}
								else
								{
									file2.WriteLine("    <p>No public methods available.</p>");
								}
							}
							if (dn.Term == null || dn.Term.Contains("typedef") == false)
							{
								file2.WriteLine("    <h4>Fields</h4>");
								// Enum values are documented as field entries, which is why this
								// section is kept for enums.
								if (dn.CountExportedFieldMember() > 0)
								{
									file2.WriteLine(
										"    <table class=\"typemembertable\">\n" + 
										"      <tr class=\"typememberrow_greay\">\n" + 
										"        <td class=\"typemembercell\" width=\"40px\">&nbsp;</td><td><b>Field</td><td><b>Description</b></td>\n" + 
										"      </tr>");
									foreach (TypeMemberDockerNode tm in dn.FieldMember)
									{
										tm.FriendlyDisplayName = TypeMemberDockerNode.CalculateDisplayFriendlyName(tm.Name, dn.FriendlyDisplayName, false);
										string typeMemberImg = "<img title=\"fieldImg\" id=\"fieldImg\" alt=\"[F]\" src=\"../images/field.gif\"></img>";
										if (tm.Term != null && tm.Term.Contains("static")) { typeMemberImg = "<img title=\"staticImg\" id=\"staticImg\" alt=\"[S]\" src=\"../images/static.gif\"></img>" + typeMemberImg; }
										if (tm.Term != null && (tm.Term.Contains("private") || tm.Term.Contains("internal")))
										{
											continue; // For XAMLC
										}
										file2.WriteLine(
											"      <tr class=\"typememberrow\">\n" +
											"        <td class=\"typemembercell\" style=\"text-align: right;\">" + typeMemberImg + "</td>\n" +
											"        <td class=\"typemembercell\">" + (tm.FriendlyDisplayName == null ? "&nbsp;" : tm.FriendlyDisplayName) + "</td>\n" +
											"        <td class=\"typemembercell\">" + (tm.Summary == null ? "&nbsp;" : FormatText(tm.Summary)) + "</td>\n" +
											"      </tr>"
										);
									}
									file2.WriteLine("    </table>");
								}
								else
								{
									file2.WriteLine("    <p>No public fields available.</p>");
								}
							}
							if (dn.Term == null || (!dn.Term.Contains("enum") && !dn.Term.Contains("typedef")))
							{
								file2.WriteLine("    <h4>Events</h4>");
								if (dn.CountExportedEventMember() > 0)
								{
									file2.WriteLine(
										"    <table class=\"typemembertable\">\n" + 
										"      <tr class=\"typememberrow_greay\">\n" + 
										"        <td class=\"typemembercell\" width=\"40px\">&nbsp;</td><td><b>Event</b></td><td><b>Description</b></td>\n" +
										"      </tr>"
									);
									foreach (TypeMemberDockerNode tm in dn.EventMember)
									{
										// Event rows show the raw member name from the tree,
										// without the friendly-name conversion used in the other
										// tables.
										tm.FriendlyDisplayName = tm.Name;
										// This section reuses the staticImg local for the event
										// icon; the type's own icons were already written in the
										// heading above.
										staticImg = "<img title=\"eventImg\" id=\"eventImg\" alt=\"[E]\" src=\"../images/event.gif\">";
										if (tm.Term != null && tm.Term.Contains("static")) { staticImg = "<img title=\"staticImg\" id=\"staticImg\" alt=\"[S]\" src=\"../images/static.gif\"></img>" + staticImg; }
										if (tm.Term != null && (tm.Term.Contains("private") || tm.Term.Contains("internal")))
										{
											continue; // For XAMLC
										}
										file2.WriteLine(
											"      <tr class=\"typememberrow\">\n" +
											"        <td class=\"typemembercell\" style=\"text-align: right;\">" + staticImg + "</td>\n" +
											"        <td class=\"typemembercell\">" + (tm.Name == null ? "&nbsp;" : tm.Name) + "</td>\n" +
											"        <td class=\"typemembercell\">" + (tm.Summary == null ? "&nbsp;" : FormatText(tm.Summary)) + "</td>\n" +
											"      </tr>"
										);
									}
									file2.WriteLine("    </table>");
								}
								else
								{
									file2.WriteLine("    <p>No public events available.</p>");
								}
							}
							file2.WriteLine("    <h4>Remarks</h4>");
							// Each stored remark becomes its own paragraph, in file order; a
							// remark that formats to nothing prints a dash.
							if (dn.Remarks.Count > 0)
							{
								foreach (string s in dn.Remarks)
								{
									string formattedRemark = FormatText(s);
									if (String.IsNullOrEmpty(formattedRemark) == false)
									{
										file2.WriteLine("    <p>" + formattedRemark + "</p>");
									}
									else
									{
										file2.WriteLine("    <p>-</p>");
									}
								}
							}
							else
							{
								file2.WriteLine("    <p>-</p>");
							}
							if (dn.Term == null || (!dn.Term.Contains("enum") && !dn.Term.Contains("typedef")))
							{
								file2.WriteLine("    <h4>Examples</h4>");
								if (dn.Examples.Count > 0)
								{
									foreach (string msg in dn.Examples)
									{
										string msg2 = msg;
										// ExtractCode takes the first code block out of a copy, so
										// the stored example is not changed; the remaining prose
										// goes through FormatText and the code through FormatCode.
										// Example: "Call it:<code>Foo();</code>" prints "Call it:"
										// and then a code table holding "Foo();".
										string code = ExtractCode(ref msg2);
										if (String.IsNullOrEmpty(msg2) == false)
										{
											file2.WriteLine("    <p>" + FormatText(msg2) + "</p>");
										}
										else
										{
											file2.WriteLine("    <p>-</p>");
										}
										if (String.IsNullOrEmpty(code) == false)
										{
											//*** XAMLC method begins ***
											file2.WriteLine("    <table class=\"typemembertable\"><tr><td><span class=\"code\">" + FormatCode(code) + "</span></td></tr></table>");
											//*** XAMLC method ends ***
										}
									}
								}
								else
								{
									file2.WriteLine("    <p>-</p>");
								}
							}
						}
						// Closing tags are written for every non-namespace node. A node whose
						// NodeType is neither Namespace nor Type gets a page with an empty body.
						file2.WriteLine("  </body>");
						file2.WriteLine("</html>");
			        }
				}
		        catch (Exception e)
		        {
		            Console.WriteLine(e.Message);
		        }
			}
			// Append to index file
			if (dn.NodeType == DockerNodeType.Namespace)
			{
				// Children go inside a div whose id matches the toggle call in the namespace row.
				// The div starts hidden, so every namespace is collapsed when the index opens.
				indexFile.WriteLine("          <div class=\"compact\" id=\"" + safeFileName + "\" style=\"display: none\">");
			}
			// Child namespaces are written before child types, each group in name order.
			dn.ChildTypes.Sort((DockerNode d1, DockerNode d2) => { return d1.Name.CompareTo(d2.Name); });
			foreach (DockerNode child in dn.ChildTypes)
			{
				if (child.NodeType == DockerNodeType.Namespace)
				{
					WriteTypeNode(indexFile, indent + "&nbsp;&nbsp;", child, outputFolderPath, assemblyNode);
				}
			}
			foreach (DockerNode child in dn.ChildTypes)
			{
				if (child.NodeType != DockerNodeType.Namespace)
				{
					// Types whose Term mentions private or internal get neither an index row nor a
					// page, and their own children are not visited.
					if (child.Term != null && (child.Term.Contains("private") || child.Term.Contains("internal")))
					{
						continue;
					}
					WriteTypeNode(indexFile, indent + "&nbsp;&nbsp;", child, outputFolderPath, assemblyNode);
				}
			}
			if (dn.NodeType == DockerNodeType.Namespace)
			{
				indexFile.WriteLine("          </div>");
			}
		}


		//-----------------------------------------------------------------------------------------
		// WriteTypeMemberNode
		//-----------------------------------------------------------------------------------------
		private void WriteTypeMemberNode(TypeMemberDockerNode tm, string outputFilePathAndName, string typeDescription, string dockerNodeName, string dockerNodeNameSpace, XmlNode assemblyNode)
		{
			// Writes the page for one constructor or method to the given path. typeDescription is
			// the label shown before the name, and dockerNodeNameSpace is the namespace text
			// shown. A null member writes nothing, and a write failure is printed and skipped.
			if (tm == null)
			{
				return;
			}
			string libraryName = GetAssemblyName(assemblyNode);
			try
			{
				using (System.IO.StreamWriter file3 = new System.IO.StreamWriter(outputFilePathAndName))
		        {
					file3.WriteLine("<html>");
					file3.WriteLine("  <header>");
					file3.WriteLine("    <title>Auto generated library help for library element: " + tm.FriendlyDisplayName + "</title>");
					file3.WriteLine(HtmlStyle());
					file3.WriteLine("  </header>");
					file3.WriteLine("  <body>");
					string staticImg = "";
					if (tm.Term != null && tm.Term.Contains("static"))
					{
						staticImg += "<img title=\"staticImg\" id=\"staticImg\" alt=\"[S]\" src=\"../images/static.gif\"></img> ";
					}
					file3.WriteLine("    " + staticImg + "<font size=\"+2\">" + typeDescription + ": " + tm.FriendlyDisplayName + "</font><br/>");
					file3.WriteLine("    <h4>Summary</h4>");
					string formattedSummary = FormatText(tm.Summary);
					if (String.IsNullOrEmpty(formattedSummary) == false)
					{
						file3.WriteLine("    <p>" + formattedSummary + "</p>");
					}
					else
					{
						file3.WriteLine("    <p>-</p>");
					}
					file3.WriteLine("    <p><b>Namespace:</b> " + dockerNodeNameSpace + "</p>");
					file3.WriteLine("    <p><b>Assembly:</b> " + libraryName + "</p>");
					// The signature table shows the friendly name that WriteTypeNode set just
					// before this call, with a static icon when Term contains static. A member
					// with an empty name gets no signature table.
					file3.WriteLine("    <h4>Signature</h4>");
					//*** XAMLC method begins ***
					if (tm.Name != null && String.IsNullOrEmpty(tm.Name) == false)
					{
						staticImg = "";
						if (tm.Term != null && tm.Term.Contains("static"))
						{
							staticImg = "<img title=\"staticImg\" id=\"staticImg\" alt=\"[S]\" src=\"../images/static.gif\"></img>" + staticImg;
						}
						file3.WriteLine("    <table class=\"typemembertable\"><tr><td><span class=\"code\">" + staticImg + (tm.Name == null ? "&nbsp;" : tm.FriendlyDisplayName) + "</span></td></tr></table>");
					}
					//*** XAMLC method ends ***
					file3.WriteLine("    <h4>Parameters</h4>");
					// Parameters are listed in the order their param tags appeared in the file;
					// when there are none, a dash is written.
					foreach (StringAssociation sa in tm.Parameters)
					{
						file3.WriteLine("<p><span class=\"code\">" + (sa.Name == null || String.IsNullOrEmpty(sa.Name) ? "" : sa.Name) + "</span><br>" + (sa.Value == null || String.IsNullOrEmpty(sa.Value) ? "" : FormatText(sa.Value)) + "</p>");
					}
					if (tm.Parameters.Count == 0)
					{
						file3.WriteLine("    <p>-</p>");
					}
					file3.WriteLine("    <h4>Return value</h4>");
					if (tm.Returns != null && String.IsNullOrEmpty(tm.Returns) == false)
					{
						file3.WriteLine("    <p>" + FormatText(tm.Returns) + "</p>");
					}
					else
					{
						file3.WriteLine("    <p>-</p>");
					}
					file3.WriteLine("    <h4>Remarks</h4>");
					if (tm.Remarks.Count > 0)
					{
						foreach (string s in tm.Remarks)
						{
							string formattedText = FormatText(s);
							if (String.IsNullOrEmpty(formattedText) == false)
							{
								file3.WriteLine("    <p>" + formattedText + "</p>");
							}
							else
							{
								file3.WriteLine("    <p>-</p>");
							}
						}
					}
					else
					{
						file3.WriteLine("    <p>-</p>");
					}
					// Examples are handled as on type pages: the prose comes first, then the first
					// code block in a code table.
					file3.WriteLine("    <h4>Examples</h4>");
					if (tm.Examples.Count > 0)
					{
						foreach (string msg in tm.Examples)
						{
							string msg2 = msg;
							string code = ExtractCode(ref msg2);
							if (String.IsNullOrEmpty(msg2) == false)
							{
								file3.WriteLine("    <p>" + FormatText(msg2) + "</p>");
							}
							else
							{
								file3.WriteLine("    <p>-</p>");
							}
							if (String.IsNullOrEmpty(code) == false)
							{
								//*** XAMLC method begins ***
								file3.WriteLine("    <table class=\"typemembertable\"><tr><td><span class=\"code\">" + FormatCode(code) + "</span></td></tr></table>");
								//*** XAMLC method ends ***
							}
						}
					}
					else
					{
						file3.WriteLine("    <p>-</p>");
					}
					file3.WriteLine("  </body>");
					file3.WriteLine("</html>");
		        }
			}
	        catch (Exception e)
	        {
	            Console.WriteLine(e.Message);
	        }
		}
	}
}

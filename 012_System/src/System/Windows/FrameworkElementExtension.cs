/*
 * Helpers that turn parsed XAML objects and attribute strings into a live element tree.
 * RegisterToParent attaches a child to its parent according to the parent's kind, and
 * GetLogicalChildern reads children back through the same kinds of containers.
 * SetInstancePropertyToValue turns an attribute string into a property value, trying markup
 * extensions first and type converters after them. AddInstanceEventHandler wires an event to a
 * method found by reflection. Most failures are written to SimpleLog and reported as a false
 * result rather than an exception, so loading can go on; GetApplicationShell is the exception, and
 * it throws when asked to.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Xrw;
using X11;
using XrwXAML;

using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

namespace System.Windows
{
	public static class FrameworkElementExtension
	{
		/// <summary>
		/// Null and non-FrameworkElement objects both give false, so callers may pass any parsed
		/// object.
		/// </summary>
		public static bool IsFrameworkElement(this object element)
		{
			return (element != null && element is FrameworkElement) ? true : false;
		}
		
		public static FrameworkElement ToFrameworkElement(this object element)
		{
			return element as FrameworkElement;
		}
		
		/// <summary>
		/// Parents that pass this test can be filled by calling AddChild through ToIAddChild.
		/// </summary>
		public static bool ImplementsIAddChild(this object element)
		{
			return (element != null && element is IAddChild) ? true : false;
		}
		
		public static IAddChild ToIAddChild(this object element)
		{
			return element as IAddChild;
		}
		
		/// <summary>
		/// Passes false for preventMultiRegistration, so adding the same Setter, trigger or
		/// Condition twice to a Style or MultiDataTrigger stores it twice.
		/// </summary>
		public static bool RegisterToParent(this object parentElement, object childElement)
		{
			return FrameworkElementExtension.RegisterToParent(parentElement, childElement, false);
		}
		
		/// <summary>
		/// The parent-kind tests run in order, and only the first match is tried; a branch that
		/// rejects the child ends at the final false without trying later branches. A Ribbon parent
		/// reaches the later branches only when the child is not a RibbonApplicationMenuItem. The
		/// result is true when the child was accepted; some branches still return true even if no
		/// property was found to set.
		/// </summary>
		public static bool RegisterToParent(this object parentElement, object childElement, bool preventMultiRegistration)
		{
			// An application menu item goes into the ribbon's ApplicationMenu. The menu and its
			// CommandPanel must both exist; otherwise the item is rejected with false.
			if(System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(parentElement) && System.Windows.Controls.Ribbon.RibbonApplicationMenuItemExtension.IsRibbonApplicationMenuItem(childElement))
			{
				if(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(parentElement) != null &&
				   System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(parentElement).CommandPanel != null &&
				   FrameworkElementExtension.IsFrameworkElement(childElement))
				{
					FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(parentElement)).AddChild(FrameworkElementExtension.ToFrameworkElement(childElement));
					
					return true;
				}
			}
			else if(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.IsRibbonSplitButton(parentElement) && System.Windows.Controls.Ribbon.RibbonMenuItemExtension.IsRibbonMenuItem(childElement))
			{
				if(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(parentElement) != null &&
				   FrameworkElementExtension.IsFrameworkElement(childElement))
				{
					FrameworkElementExtension.ToIAddChild(System.Windows.Controls.Ribbon.RibbonSplitButtonExtension.RibbonSplitButtonMenu(parentElement)).AddChild(FrameworkElementExtension.ToFrameworkElement(childElement));
					
					return true;
				}
			}
			else if(System.Windows.Controls.PanelExtension.IsPanel(parentElement))
			{
				FrameworkElementExtension.ToIAddChild(parentElement).AddChild(FrameworkElementExtension.ToFrameworkElement(childElement));
				
				return true;
			}
			else if(System.Windows.Controls.ItemsControlExtension.IsItemsControl(parentElement))
			{
				if(FrameworkElementExtension.IsFrameworkElement(childElement))
				{
					FrameworkElementExtension.ToIAddChild(parentElement).AddChild(FrameworkElementExtension.ToFrameworkElement(childElement));
				
					return true;
				}
			}
			else if(System.Windows.Controls.ContentControlExtension.IsContentControl(parentElement))
			{
				// A user control takes the widget of its content element into its frame.
				if(parentElement is System.Windows.Controls.UserControl && FrameworkElementExtension.IsFrameworkElement(childElement))
				{
					(parentElement as System.Windows.Controls.UserControl).AddChild(FrameworkElementExtension.ToFrameworkElement(childElement));
					
					return true;
				}
				// Content controls other than UserControl get the child through the public Content
				// property found by reflection. The result is true even when no such property
				// exists and nothing is set.
				PropertyInfo pi = parentElement.GetType().GetProperty("Content");
				if(pi != null)
				{
					pi.SetValue(parentElement, childElement, null);
				}
				
				return true;
			}
			else if(StyleExtension.IsStyle(parentElement))
			{
				Style style = parentElement as Style;
				if(SetterExtension.IsSetter(childElement))
				{
					if(!preventMultiRegistration || (preventMultiRegistration && !style.Setters.Contains(childElement as Setter)))
					{
						style.AddSetter(childElement as Setter);
					}
					
					return true;
				}
				else if(TriggerExtension.IsTrigger(childElement) || MultiDataTriggerExtension.IsMultiDataTrigger(childElement))
				{
					if(!preventMultiRegistration || (preventMultiRegistration && !style.Triggers.Contains(childElement as TriggerBase)))
					{
						style.AddTrigger(childElement as TriggerBase);
					}
					
					return true;
				}
				
				return false;
			}
			else if(SetterExtension.IsSetter(parentElement))
			{
				PropertyInfo pi = parentElement.GetType().GetProperty("Value");
				if(pi != null)
				{
					pi.SetValue(parentElement, childElement, null);
				}
				
				return true;
			}
			else if(MultiDataTriggerExtension.IsMultiDataTrigger(parentElement))
			{
				if(childElement is Condition)
				{
					if(!preventMultiRegistration || (preventMultiRegistration && !(parentElement as MultiDataTrigger).Conditions.Contains(childElement as Condition)))
					{
						(parentElement as MultiDataTrigger).Conditions.Add(childElement as Condition);
					}
					
					return true;
				}
				else if(SetterExtension.IsSetter(childElement))
				{
					if(!preventMultiRegistration || (preventMultiRegistration && !(parentElement as MultiDataTrigger).Setters.Contains(childElement as Setter)))
					{
						(parentElement as MultiDataTrigger).Setters.Add(childElement as Setter);
					}
					
					return true;
				}
			}
			else if(System.Windows.Controls.ControlTemplateExtension.IsControlTemplate(parentElement))
			{
				PropertyInfo pi = parentElement.GetType().GetProperty("VisualTree");
				if(pi != null)
				{
					// An exact type comparison, so a subclass of FrameworkElementFactory fails
					// this test and goes on to the FrameworkElement check.
					if(childElement.GetType() == typeof(FrameworkElementFactory))
					{
						pi.SetValue(parentElement, childElement, null);
					}
					else if(childElement is FrameworkElement)
					{
						pi.SetValue(parentElement, new FrameworkElementFactory(childElement.GetType(), (childElement as FrameworkElement).Name), null);
					}
				}
				
				return true;
			}
			else if(FrameworkElementFactoryExtension.IsFrameworkElementFactory(parentElement))
			{
			}
			else if(FrameworkElementExtension.ImplementsIAddChild(parentElement) && FrameworkElementExtension.IsFrameworkElement(childElement))
			{
				FrameworkElementExtension.ToIAddChild(parentElement).AddChild(FrameworkElementExtension.ToFrameworkElement(childElement));
				
				return true;
			}
			
			return false;
		}
		
		/// <summary>
		/// Always returns a new, non-null list, empty for unknown parent kinds. A Ribbon yields
		/// only its application menu, if any; a Panel yields its non-null children. An ItemsControl
		/// yields only the items that are UIElements, so plain data items are skipped. A
		/// ContentControl yields its Content when that is a UIElement.
		/// </summary>
		public static List<UIElement> GetLogicalChildern(UIElement parentElement)
		{
			var children = new List<UIElement>();
			
			if(System.Windows.Controls.Ribbon.RibbonExtension.IsRibbon(parentElement))
			{
				System.Windows.Controls.Ribbon.Ribbon parent = parentElement as System.Windows.Controls.Ribbon.Ribbon;
				if(parent != null)
				{
					if(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(parentElement) != null)
					{
						children.Add(System.Windows.Controls.Ribbon.RibbonExtension.RibbonApplicationMenu(parentElement));
					}
				}
				
				return children;
			}
			else if(System.Windows.Controls.PanelExtension.IsPanel(parentElement))
			{
				System.Windows.Controls.Panel parent = parentElement as System.Windows.Controls.Panel;
				if(parent != null)
				{
					foreach(var child in parent.Children)
					{
						if(child != null)
						{
							children.Add(child);
						}
					}
				}
				
				return children;
			}
			else if(System.Windows.Controls.ItemsControlExtension.IsItemsControl(parentElement))
			{
				System.Windows.Controls.ItemsControl parent = parentElement as System.Windows.Controls.ItemsControl;
				if(parent != null)
				{
					foreach(object item in parent.Items)
					{
						UIElement child = item as UIElement;
						if(child != null)
						{
							children.Add(child);
						}
					}
				}
				
				return children;
			}
			else if(System.Windows.Controls.ContentControlExtension.IsContentControl(parentElement))
			{
				System.Windows.Controls.ContentControl parent = parentElement as System.Windows.Controls.ContentControl;
				if(parent != null && parent.Content is UIElement)
				{
					children.Add(parent.Content as UIElement);
				}
				
				return children;
			}
			
			return children;
		}
		
		/// <summary>
		/// Looks up a public property by name and, if one is found, hands over to the PropertyInfo
		/// overload. A missing "Name" property is silently ignored for MultiDataTriggers, for types
		/// whose direct base type's name contains "ViewModelCore", and for Styles and Setters.
		/// Every other missing property logs a warning. Both unresolved cases return false.
		/// </summary>
		public static bool SetInstancePropertyToValue(this object target, string propertyName, string propertyValue)
		{
			PropertyInfo propertyInfo = target.GetType().GetProperty(propertyName);
			if(propertyInfo != null)
			{
				return FrameworkElementExtension.SetInstancePropertyToValue(target, propertyInfo, propertyValue);
			}
			else if(propertyName == "Name")
			{
				if(target.GetType().Name.Contains("MultiDataTrigger"))
				{
					return false;
				}
				else if(target.GetType().BaseType.Name.Contains("ViewModelCore"))
				{
					return false;
				}
				else if(typeof(System.Windows.Style).IsAssignableFrom(target.GetType()))
				{
					return false;
				}
				else if(typeof(System.Windows.Setter).IsAssignableFrom(target.GetType()))
				{
					return false;
				}
			}
			
			string targetName = target.NameOrNull();
			targetName = (!string.IsNullOrEmpty(targetName)) ? " '" + targetName + "'" : "";
			
			// Curly braces in the value are replaced by look-alike characters in the logged text
			// only; the value itself is not changed.
			SimpleLog.LogLine(TraceEventType.Warning, "Can't determine property '" + propertyName + "' for '" + target.GetType().Name + "' to assign value '" + propertyValue.Replace("{", "⎨").Replace("}", "⎬") + "'. This might cause subsequent errors. Continue anyway.");
			
			return false;
		}
		
		/// <summary>
		/// Null or empty strings set nothing and give false. A trimmed value starting with
		/// {Binding, {TemplateBinding, {StaticResource or {DynamicResource is handled as markup and
		/// always returns from its own branch. Any other value goes through a type converter: first
		/// the one named by the property's TypeConverterAttribute, then the property type's
		/// descriptor converter if it accepts strings, then XamlRuntimeConverter. Any exception
		/// thrown on the way is logged and gives false.
		/// </summary>
		public static bool SetInstancePropertyToValue(this object target, PropertyInfo propertyInfo, string propertyValue)
		{
			try
			{
				Type fieldType = propertyInfo.PropertyType;
				TypeConverter converter = null;
				
				//Handle XAML's MarkupExtensions
				if(propertyValue == null || string.IsNullOrEmpty(propertyValue))
				{
					return false;
				}
				else
				{
					string markupValue = propertyValue.Trim();
					
					// Bindings are not set up: the inner expression is only extracted for the
					// error log, and the result is false.
					if(markupValue.StartsWith("{Binding"))
					{
						markupValue = markupValue.Replace("{Binding", "");
							
						int bracketPosition = markupValue.LastIndexOf("}");
						// Drops the last closing brace and keeps any text after it. For example,
						// "{Binding X} tail" becomes " X} tail", whose brace is at index 2, giving
						// "X tail". "{Binding Path=Name}" has its brace last, so the next branch
						// gives "Path=Name". "{Binding}" leaves "}" at index 0, where neither
						// branch runs.
						if(bracketPosition > 0 && bracketPosition < markupValue.Length - 1)
						{
							markupValue = (markupValue.Substring(0, bracketPosition).Trim() + markupValue.Substring(bracketPosition + 1)).Trim();
						}
						else if(bracketPosition > 0)
						{
							markupValue = markupValue.Substring(0, bracketPosition).Trim();
						}
						
						markupValue = markupValue.Trim();
						
						SimpleLog.LogLine(TraceEventType.Error, "Can't establish binding '" + markupValue + "' to type '" + target.GetType().Name + "'!");
						
						return false;
					}
					else if(markupValue.StartsWith("{TemplateBinding"))
					{
						markupValue = markupValue.Replace("{TemplateBinding", "");
						
						int bracketPosition = markupValue.LastIndexOf("}");
						if(bracketPosition > 0 && bracketPosition < markupValue.Length - 1)
						{
							markupValue = (markupValue.Substring(0, bracketPosition).Trim() + markupValue.Substring(bracketPosition + 1)).Trim();
						}
						else if(bracketPosition > 0)
						{
							markupValue = markupValue.Substring(0, bracketPosition).Trim();
						}
						
						markupValue = markupValue.Trim();
						
						FrameworkElement t = target as FrameworkElement;
						if(t is FrameworkElement)
						{
							if(t.TemplatedParent != null)
							{
								DependencyProperty prop = DependencyProperty.FromName(propertyInfo.Name, t.GetType());
								if(prop != null)
								{
									DependencyProperty templateValueProperty = DependencyProperty.FromName(markupValue, t.TemplatedParent.GetType());
									if(templateValueProperty != null)
									{
										TemplateBindingExtension tb = new TemplateBindingExtension(templateValueProperty);
										t.SetValue(prop, tb);
									}
									else
									{
										SimpleLog.LogLine(TraceEventType.Error, "Can't establish template binding '" + markupValue + "' for target of type '" + target.GetType().Name + "' because target's templated parent doesn't contain a field '" + markupValue + "Property' or derived class!");
									}
								}
								else
								{
									SimpleLog.LogLine(TraceEventType.Error, "Can't establish template binding '" + markupValue + "' for target of type '" + target.GetType().Name + "' because target type doesn't contain a field '" + propertyInfo.Name + "Property' or derived class!");
								}
							}
							else
							{
								SimpleLog.LogLine(TraceEventType.Error, "Can't establish template binding '" + markupValue + "' for target of type '" + target.GetType().Name + "' because target doesn't have a templated parent!");
							}
						}
						else
						{
							SimpleLog.LogLine(TraceEventType.Error, "Can't establish template binding '" + markupValue + "' for target of type '" + target.GetType().Name + "' because target type must be 'FrameworkElement' or derived class!");
						}
						
						return false;
					}
					else if(markupValue.StartsWith("{StaticResource"))
					{
						markupValue = markupValue.Replace("{StaticResource", "");
						
						int bracketPosition = markupValue.LastIndexOf("}");
						if(bracketPosition > 0 && bracketPosition < markupValue.Length - 1)
						{
							markupValue = (markupValue.Substring(0, bracketPosition).Trim() + markupValue.Substring(bracketPosition + 1)).Trim();
						}
						else if(bracketPosition > 0)
						{
							markupValue = markupValue.Substring(0, bracketPosition).Trim();
						}
						
						markupValue = markupValue.Trim();
						
						FrameworkElement s = target as FrameworkElement;
						Setter setter = target as Setter;
						if(s is FrameworkElement)
						{
							// For example, "{StaticResource {x:Static Theme.Accent}}" is first
							// reduced to "{x:Static Theme.Accent}" and then to "Theme.Accent". A
							// nested static reference is resolved only on FrameworkElement
							// targets.
							if(markupValue.StartsWith("{x:Static"))
							{
								markupValue = markupValue.Replace("{x:Static", "");
								
								bracketPosition = markupValue.LastIndexOf("}");
								if(bracketPosition > 0 && bracketPosition < markupValue.Length - 1)
								{
									markupValue = (markupValue.Substring(0, bracketPosition) + markupValue.Substring(bracketPosition + 1)).Trim();
								}
								else if(bracketPosition > 0)
								{
									markupValue = markupValue.Substring(0, bracketPosition).Trim();
								}
								
								object element = null;
								
								if(PropertyInfoExtension.TryGetValue(markupValue, ref element))
								{
									propertyInfo.SetValue(target, element, null);
									
									return true;
								}
								else
								{
									SimpleLog.LogLine(TraceEventType.Error, "Can't find static resource '" + markupValue + "' (from global static class) for '" + s.NameOrNull() + "'!");
								}
							}
							else
							{
								// Success depends only on the lookup giving a non-null object;
								// null is logged and gives false.
								object element = s.FindResource(markupValue);
								
								if(element != null)
								{
									propertyInfo.SetValue(target, element, null);
									
									return true;
								}
								else
								{
									SimpleLog.LogLine(TraceEventType.Error, "Can't find static resource '" + markupValue + "' for '" + s.NameOrNull() + "'!");
								}
							}
						}
						else if(setter is Setter)
						{
							setter.Value = "{StaticResource " + markupValue + "}";
							
							return true;
						}
						else
						{
							SimpleLog.LogLine(TraceEventType.Error, "Can't find static resource '" + markupValue + "' for target type '" + target.GetType().Name + "'!");
						}
						
						return false;
					}
					else if(markupValue.StartsWith("{DynamicResource"))
					{
						markupValue = markupValue.Replace("{DynamicResource", "");
						
						int bracketPosition = markupValue.LastIndexOf("}");
						if(bracketPosition > 0 && bracketPosition < markupValue.Length - 1)
						{
							markupValue = (markupValue.Substring(0, bracketPosition).Trim() + markupValue.Substring(bracketPosition + 1)).Trim();
						}
						else if(bracketPosition > 0)
						{
							markupValue = markupValue.Substring(0, bracketPosition).Trim();
						}
						
						markupValue = markupValue.Trim();
						
						FrameworkElement a = target as FrameworkElement;
						Setter setter = target as Setter;
						if(a is FrameworkElement)
						{
							if(markupValue.StartsWith("{x:Static"))
							{
								markupValue = markupValue.Replace("{x:Static", "");
								
								bracketPosition = markupValue.LastIndexOf("}");
								if(bracketPosition > 0 && bracketPosition < markupValue.Length - 1)
								{
									markupValue = (markupValue.Substring(0, bracketPosition) + markupValue.Substring(bracketPosition + 1)).Trim();
								}
								else if(bracketPosition > 0)
								{
									markupValue = markupValue.Substring(0, bracketPosition).Trim();
								}
								
								object element = null;
								
								if(PropertyInfoExtension.TryGetValue(markupValue, ref element))
								{
									propertyInfo.SetValue(target, element, null);
									
									return true;
								}
								else
								{
									SimpleLog.LogLine(TraceEventType.Error, "Can't find dynamic resource '" + markupValue + "' (from global static class) for '" + a.NameOrNull() + "'!");
								}
							}
							else
							{
								object element = a.FindResource(markupValue);
								
								if(element != null)
								{
									propertyInfo.SetValue(target, element, null);
									
									return true;
								}
								else
								{
									SimpleLog.LogLine(TraceEventType.Error, "Can't find dynamic resource '" + markupValue + "' for '" + a.NameOrNull() + "'!");
								}
							}
						}
						else if(setter is Setter)
						{
							setter.Value = "{DynamicResource " + markupValue + "}";
							
							return true;
						}
						else
						{
							SimpleLog.LogLine(TraceEventType.Error, "Can't find dynamic resource '" + markupValue + "' for target type '" + target.GetType().Name + "'!");
						}
						
						return false;
					}
				}
				
				// Only the first TypeConverterAttribute, inherited ones included, is used. Its
				// type name is resolved with Type.GetType. If the name cannot be resolved, the
				// instantiation throws and the catch below logs it.
				object[] converterAttributes = propertyInfo.GetCustomAttributes(typeof(TypeConverterAttribute), true);
				if(converterAttributes.Length > 0)
				{
					converter = Activator.CreateInstance(Type.GetType((converterAttributes[0] as TypeConverterAttribute).ConverterTypeName)) as TypeConverter;
				}
				
				if(converter != null)
				{
					object value = converter.ConvertFrom(propertyValue);
					propertyInfo.SetValue(target, value, null);
					return true;
				}
				else
				{
					// The descriptor converter is used only when it accepts strings. Otherwise the
					// value goes to XamlRuntimeConverter, split by whether the property type is a
					// reference type or a value type.
					converter = TypeDescriptor.GetConverter(fieldType);
					if(converter != null && converter.CanConvertFrom(typeof(string)))
					{
						object value = converter.ConvertFrom(propertyValue);
						propertyInfo.SetValue(target, value, null);
						return true;
					}
					else if(!fieldType.IsValueType)
					{
						object value = XamlRuntimeConverter.ToObjectType(propertyValue, fieldType);
						propertyInfo.SetValue(target, value, null);
					
						return true;
					}
					else
					{
						object value = XamlRuntimeConverter.ToValueType(propertyValue, fieldType);
						propertyInfo.SetValue(target, value, null);
						
						return true;
					}
				}
			}
			catch(Exception e)
			{
				string targetName = target.NameOrNull();
				targetName = (!string.IsNullOrEmpty(targetName)) ? " '" + targetName + "'" : "";
				
				SimpleLog.LogLine(TraceEventType.Error, "Can't assign value '" + propertyValue.ReplaceCurlyBrackets() + "' for" + targetName + " type '" + target.GetType().Name + "' to  property '" + propertyInfo.Name + "'! This might cause subsequent errors. Continue anyway. " + e.Message + "\n" + e.StackTrace);
			}
			
			return false;
		}
		
		/// <summary>
		/// Finds a public event on the target by name and an instance method, public or not, on the
		/// source by name. Exact RoutedEventHandler, Delegate and EventHandler handler types get a
		/// delegate of that type. Any other handler type gets a RoutedEventHandler delegate and a
		/// mismatch warning. A missing or ambiguous method, or a failed binding, throws inside the
		/// try and is logged as false. A missing event is also logged and gives false.
		/// </summary>
		public static bool AddInstanceEventHandler(object target, object source, string eventName, string methodName)
		{
			EventInfo eventInfo = target.GetType().GetEvent(eventName);
			if(eventInfo != null)
			{
				try
				{
					if(eventInfo.EventHandlerType == typeof(RoutedEventHandler))
					{
						Delegate del = Delegate.CreateDelegate(typeof(RoutedEventHandler), source, source.GetType().GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
						
						if(del == null)
						{
							throw new ArgumentException("Unable to determine the '" + "System.Windows.RoutedEventHandler" + "' (or derived) delegate '" + methodName + "'.");
						}
						
						eventInfo.AddEventHandler(target, del);
					}
					else if(eventInfo.EventHandlerType == typeof(Delegate))
					{
						Delegate del = Delegate.CreateDelegate(typeof(Delegate), source, source.GetType().GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
						
						if(del == null)
						{
							throw new ArgumentException("Unable to determine the '" + "System.Delegate" + "' (or derived) delegate '" + methodName + "'.");
						}
						
						eventInfo.AddEventHandler(target, del);
					}
					else if(eventInfo.EventHandlerType == typeof(EventHandler))
					{
						Delegate del = Delegate.CreateDelegate(typeof(EventHandler), source, source.GetType().GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
						
						if(del == null)
						{
							throw new ArgumentException("Unable to determine the '" + "System.Windows.EventHandler" + "' (or derived) delegate '" + methodName + "'.");
						}
						
						eventInfo.AddEventHandler(target, del);
					}
					else
					{
						// AddEventHandler throws if the RoutedEventHandler delegate does not fit
						// the event's handler type; the catch below turns that into a logged
						// false.
						Delegate del = Delegate.CreateDelegate(typeof(RoutedEventHandler), source, source.GetType().GetMethod(methodName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance));
						
						if(del == null)
						{
							throw new ArgumentException("Unable to determine the '" + "System.Windows.RoutedEventHandler" + "' (or derived) delegate '" + methodName + "'.");
						}
						
						string targetName = target.NameOrNull();
						targetName = (!string.IsNullOrEmpty(targetName)) ? " '" + targetName + "'" : "";
						
						SimpleLog.LogLine(TraceEventType.Warning, "Found probably missmatch between event type '" + eventInfo.EventHandlerType + "' and delegate type '" + del.GetType() + "' for" + targetName + " type '" + target.GetType().Name + "'. This might cause subsequent errors. Continue anyway.");
						eventInfo.AddEventHandler(target, del);
					}
					
					return true;
				}
				catch(Exception e)
				{
					string sourceName = source.NameOrNull();
					sourceName = (!string.IsNullOrEmpty(sourceName)) ? " '" + sourceName + "'" : "";
					
					string targetName = target.NameOrNull();
					targetName = (!string.IsNullOrEmpty(targetName)) ? " '" + targetName + "'" : "";
					
					SimpleLog.LogLine(TraceEventType.Error, "Can't determine event '" + eventName + "' method '" + methodName + "' to create delegate from" + sourceName + " type '" + source.GetType().Name + "' for" + targetName + " type '" + target.GetType().Name + "'. This might cause subsequent errors. Continue anyway. " + e.Message);
					
					return false;
				}
			}
			
			string srcName = source.NameOrNull();
			srcName = (!string.IsNullOrEmpty(srcName)) ? " '" + srcName + "'" : "";
			
			string tgtName = target.NameOrNull();
			tgtName = (!string.IsNullOrEmpty(tgtName)) ? " '" + tgtName + "'" : "";
			
			SimpleLog.LogLine(TraceEventType.Error, "Can't determine '" + eventName + "' event to assign method '" + methodName + "' from" + srcName + " type '" + source.GetType().Name + "' for" + tgtName + " type '" + target.GetType().Name + "'. This might cause subsequent errors. Continue anyway.");
			
			return false;
		}
		
		/// <summary>
		/// Lays the element out at the origin at its own Width and Height, then renders it. Objects
		/// that are not FrameworkElements are ignored.
		/// </summary>
		public static void InvokeArrangeAndRender(object element)
		{
			FrameworkElement fe = element as FrameworkElement;
			if(fe is FrameworkElement)
			{
				Rect rect = new Rect(0, 0, fe.Width, fe.Height);
				fe.Arrange(rect);
				fe.Render();
			}
		}
		
		/// <summary>
		/// Takes the application's main window, or failing that the most recently created window,
		/// and returns its UnderlayingCore. With throwOnError false, a missing window or core gives
		/// null; with it true, either case throws NullReferenceException.
		/// </summary>
		public static XrwCore GetApplicationShell(bool throwOnError)
		{
			WindowBase window = FrameworkElement.ApplicationMainWindow;
			if(window == null)
			{
				window = FrameworkElement.RecentlyCreatedWindow;
			}
			if(window == null && throwOnError)
			{
				throw new NullReferenceException("Unable to determine the DefaultFontData because there is no valid Window for the Button's hosting Application.");
			}
			
			XrwCore shell = (window != null) ? window.UnderlayingCore : null;
			if(shell == null && throwOnError)
			{
				throw new NullReferenceException("Unable to determine the DefaultFontData because there is no valid XrwShell for the Button's hosting Application Window.");
			}
			
			return shell;
		}
	}
	
	public static class UIElementExtension
	{
		public static bool IsUIElement(this object element)
		{
			return (element != null && element is UIElement) ? true : false;
		}
		
		public static UIElement ToUIElement(this object element)
		{
			return element as UIElement;
		}
		
		/// <summary>
		/// Adds the element's VisualOffset to those of each visual ancestor, stopping when a parent
		/// is null or not a UIElement. For example, offsets (5,3), (10,20) and (0,0) from leaf to
		/// root sum to (15,23). A null element gives (0,0).
		/// </summary>
		public static Vector AggregateVisualOffsets(UIElement element)
		{
			if(element == null)
			{
				return new Vector(0, 0);
			}
			
			Vector accumulated = element.VisualOffset;
			element = VisualTreeHelper.GetParent(element) as UIElement;
			while(element != null)
			{
				accumulated += element.VisualOffset;
				element = VisualTreeHelper.GetParent(element) as UIElement;
			}
			return accumulated;
		}
	}
	
	/// <summary>
	/// This test and the ones below let RegisterToParent classify styling objects; each gives false
	/// for null.
	/// </summary>
	public static class StyleExtension
	{
		public static bool IsStyle(object element)
		{
			return (element != null && element is Style) ? true : false;
		}
	}
	
	public static class SetterExtension
	{
		public static bool IsSetter(object element)
		{
			return (element != null && element is Setter) ? true : false;
		}
	}
	
	public static class TriggerExtension
	{
		public static bool IsTrigger(object element)
		{
			return (element != null && element is Trigger) ? true : false;
		}
	}
	
	public static class MultiDataTriggerExtension
	{
		public static bool IsMultiDataTrigger(object element)
		{
			return (element != null && element is MultiDataTrigger) ? true : false;
		}
	}
	
	public static class FrameworkElementFactoryExtension
	{
		public static bool IsFrameworkElementFactory(object element)
		{
			return (element != null && element is FrameworkElementFactory) ? true : false;
		}
	}
}

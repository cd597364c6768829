namespace AutomaticEmailProcessor.Views {
    using System;
    using Avalonia;
    using Avalonia.Data;
    using Avalonia.Data.Core;
    using Avalonia.Data.Core.Plugins;
    using System.Diagnostics.CodeAnalysis;
    using Avalonia.Media;
    using Avalonia.Media.Immutable;
    using Avalonia.Styling;
    using Avalonia.Controls;
    using Avalonia.Controls.Primitives;
    using Avalonia.Platform;
    using Avalonia.Input;
    using Avalonia.Interactivity;
    using Avalonia.Layout;
    using Avalonia.Threading;
    using Avalonia.Animation;
    using Avalonia.Animation.Easings;
    using Avalonia.Controls.Documents;
    using Avalonia.Controls.Templates;
    using Avalonia.Markup.Xaml.MarkupExtensions;
    using Avalonia.Markup.Xaml.Templates;
    using Avalonia.Rendering;

    
    /// <summary>
    /// LogView
    /// </summary>
    public partial class LogView : Avalonia.Controls.UserControl {
        
        private partial class XamlClosure_11 {
            
            public static object Build_30(System.IServiceProvider _) {
                var context = CreateContext(_);
                context.PublicProperty = new global::Avalonia.Controls.TextBlock();
                object XamlIlPopulateS21T34 = context.PublicProperty;
                ((global::System.ComponentModel.ISupportInitialize)(XamlIlPopulateS21T34)).BeginInit();
                global::Avalonia.Controls.TextBlock XamlIlPopulateV34S16T76 = ((global::Avalonia.Controls.TextBlock)(XamlIlPopulateS21T34));
                context.EnsureInitialized(XamlIlPopulateV34S16T76);
                object XamlIlPopulateS21T33 = XamlIlPopulateS21T34;
                global::Avalonia.Controls.TextBlock XamlIlPopulateV33S18T74 = ((global::Avalonia.Controls.TextBlock)(XamlIlPopulateS21T33));
                global::Avalonia.Controls.TextBlock XamlIlPopulateV69S20T35 = ((global::Avalonia.Controls.TextBlock)(XamlIlPopulateS21T34));
                context.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.TextProperty;
                global::Avalonia.Data.Binding XamlIlTextBinding = new global::Avalonia.Markup.Xaml.MarkupExtensions.ReflectionBindingExtension("Message").ProvideValue((System.IServiceProvider)context);
                context.ProvideTargetProperty = null;
                XamlIlPopulateV69S20T35.Bind(global::Avalonia.Controls.TextBlock.TextProperty, XamlIlTextBinding, null);
                context.ProvideTargetProperty = global::Avalonia.Controls.ToolTip.TipProperty;
                global::Avalonia.Data.Binding XamlIlTipBinding = new global::Avalonia.Markup.Xaml.MarkupExtensions.ReflectionBindingExtension("Message").ProvideValue((System.IServiceProvider)context);
                context.ProvideTargetProperty = null;
                XamlIlPopulateV33S18T74.Bind(global::Avalonia.Controls.ToolTip.TipProperty, XamlIlTipBinding, null);
                ((Avalonia.Layout.Layoutable)XamlIlPopulateV33S18T74).Margin = new global::Avalonia.Thickness(2, 2, 4, 2);
                XamlIlPopulateV33S18T74.TextTrimming = global::Avalonia.Media.TextTrimming.CharacterEllipsis;
                context.CompleteInitialization();
                ((global::System.ComponentModel.ISupportInitialize)(XamlIlPopulateS21T33)).EndInit();
                return XamlIlPopulateS21T34;
            }
            
            public static object Build_31(System.IServiceProvider _) {
                var context = CreateContext(_);
                context.PublicProperty = new global::Avalonia.Controls.Border();
                object XamlIlPopulateS21T31 = context.PublicProperty;
                ((global::System.ComponentModel.ISupportInitialize)(XamlIlPopulateS21T31)).BeginInit();
                global::Avalonia.Controls.Border XamlIlPopulateV31T40 = ((global::Avalonia.Controls.Border)(XamlIlPopulateS21T31));
                context.EnsureInitialized(XamlIlPopulateV31T40);
                object XamlIlPopulateS21T30 = XamlIlPopulateS21T31;
                global::Avalonia.Controls.Border XamlIlPopulateV30T38 = ((global::Avalonia.Controls.Border)(XamlIlPopulateS21T30));
                global::Avalonia.Controls.Border XamlIlPopulateV68S20T32 = ((global::Avalonia.Controls.Border)(XamlIlPopulateS21T31));
                context.ProvideTargetProperty = global::Avalonia.Controls.Border.BorderBrushProperty;
                global::Avalonia.Data.IBinding XamlIlBrushBinding = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("BorderColor").ProvideValue((System.IServiceProvider)context);
                context.ProvideTargetProperty = null;
                XamlIlPopulateV68S20T32.Bind(global::Avalonia.Controls.Border.BorderBrushProperty, XamlIlBrushBinding, null);
                XamlIlPopulateV30T38.BorderThickness = new global::Avalonia.Thickness(1, 0, 0, 0);
                XamlIlPopulateV30T38.Padding = new global::Avalonia.Thickness(6, 2, 6, 2);
                ((Avalonia.Layout.Layoutable)XamlIlPopulateV30T38).Margin = new global::Avalonia.Thickness(-2, 0, 0, 0);
                ((Avalonia.Layout.Layoutable)XamlIlPopulateV30T38).VerticalAlignment = global::Avalonia.Layout.VerticalAlignment.Stretch;
                global::Avalonia.Controls.TextBlock childTextBlock = new global::Avalonia.Controls.TextBlock();
                ((global::System.ComponentModel.ISupportInitialize)(childTextBlock)).BeginInit();
                ((Avalonia.Controls.Decorator)XamlIlPopulateV30T38).Child = ((Avalonia.Controls.Control)(childTextBlock));
                global::Avalonia.Controls.TextBlock XamlIlPopulateS21T32 = childTextBlock;
                global::Avalonia.Controls.TextBlock XamlIlPopulateV32S16T47 = XamlIlPopulateS21T32;
                context.EnsureInitialized(XamlIlPopulateV32S16T47);
                global::Avalonia.Controls.TextBlock XamlIlPopulateV31S18T44 = XamlIlPopulateS21T32;
                global::Avalonia.Controls.TextBlock XamlIlPopulateV32S18T48 = XamlIlPopulateS21T32;
                context.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.TextProperty;
                global::Avalonia.Data.Binding XamlIlTextBinding = new global::Avalonia.Markup.Xaml.MarkupExtensions.ReflectionBindingExtension("CategoryText").ProvideValue((System.IServiceProvider)context);
                context.ProvideTargetProperty = null;
                XamlIlPopulateV32S18T48.Bind(global::Avalonia.Controls.TextBlock.TextProperty, XamlIlTextBinding, null);
                XamlIlPopulateV31S18T44.TextAlignment = global::Avalonia.Media.TextAlignment.Right;
                ((Avalonia.Visual)XamlIlPopulateV31S18T44).Opacity = 0.6;
                context.CompleteInitialization();
                ((global::System.ComponentModel.ISupportInitialize)(childTextBlock)).EndInit();
                context.CompleteInitialization();
                ((global::System.ComponentModel.ISupportInitialize)(XamlIlPopulateS21T30)).EndInit();
                return XamlIlPopulateS21T31;
            }
            
            public static object Build_32(System.IServiceProvider _) {
                var context = CreateContext(_);
                context.PublicProperty = new global::Avalonia.Controls.TextBlock();
                object XamlIlPopulateS21T34 = context.PublicProperty;
                ((global::System.ComponentModel.ISupportInitialize)(XamlIlPopulateS21T34)).BeginInit();
                global::Avalonia.Controls.TextBlock XamlIlPopulateV34T50 = ((global::Avalonia.Controls.TextBlock)(XamlIlPopulateS21T34));
                context.EnsureInitialized(XamlIlPopulateV34T50);
                object XamlIlPopulateS21T33 = XamlIlPopulateS21T34;
                global::Avalonia.Controls.TextBlock XamlIlPopulateV33S18T48 = ((global::Avalonia.Controls.TextBlock)(XamlIlPopulateS21T33));
                global::Avalonia.Controls.TextBlock XamlIlPopulateV69S20T35 = ((global::Avalonia.Controls.TextBlock)(XamlIlPopulateS21T34));
                context.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.TextProperty;
                global::Avalonia.Data.Binding XamlIlTextBinding = new global::Avalonia.Markup.Xaml.MarkupExtensions.ReflectionBindingExtension("TimeText").ProvideValue((System.IServiceProvider)context);
                context.ProvideTargetProperty = null;
                XamlIlPopulateV69S20T35.Bind(global::Avalonia.Controls.TextBlock.TextProperty, XamlIlTextBinding, null);
                ((Avalonia.Layout.Layoutable)XamlIlPopulateV33S18T48).Margin = new global::Avalonia.Thickness(2, 2, 4, 2);
                context.CompleteInitialization();
                ((global::System.ComponentModel.ISupportInitialize)(XamlIlPopulateS21T33)).EndInit();
                return XamlIlPopulateS21T34;
            }
            
            public static object Build_33(System.IServiceProvider _) {
                var context = CreateContext(_);
                context.PublicProperty = new global::Avalonia.Controls.Border();
                object XamlIlPopulateS21T31 = context.PublicProperty;
                ((global::System.ComponentModel.ISupportInitialize)(XamlIlPopulateS21T31)).BeginInit();
                global::Avalonia.Controls.Border XamlIlPopulateV31T57 = ((global::Avalonia.Controls.Border)(XamlIlPopulateS21T31));
                context.EnsureInitialized(XamlIlPopulateV31T57);
                object XamlIlPopulateS21T30 = XamlIlPopulateS21T31;
                global::Avalonia.Controls.Border XamlIlPopulateV30T55 = ((global::Avalonia.Controls.Border)(XamlIlPopulateS21T30));
                global::Avalonia.Controls.Border XamlIlPopulateV68S20T32 = ((global::Avalonia.Controls.Border)(XamlIlPopulateS21T31));
                context.ProvideTargetProperty = global::Avalonia.Controls.Border.BorderBrushProperty;
                global::Avalonia.Data.IBinding XamlIlBrushBinding = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("BorderColor").ProvideValue((System.IServiceProvider)context);
                context.ProvideTargetProperty = null;
                XamlIlPopulateV68S20T32.Bind(global::Avalonia.Controls.Border.BorderBrushProperty, XamlIlBrushBinding, null);
                XamlIlPopulateV30T55.BorderThickness = new global::Avalonia.Thickness(1, 0, 0, 0);
                XamlIlPopulateV30T55.Padding = new global::Avalonia.Thickness(6, 2, 6, 2);
                ((Avalonia.Layout.Layoutable)XamlIlPopulateV30T55).Margin = new global::Avalonia.Thickness(-2, 0, 0, 0);
                ((Avalonia.Layout.Layoutable)XamlIlPopulateV30T55).VerticalAlignment = global::Avalonia.Layout.VerticalAlignment.Stretch;
                global::Avalonia.Controls.TextBlock childTextBlock = new global::Avalonia.Controls.TextBlock();
                ((global::System.ComponentModel.ISupportInitialize)(childTextBlock)).BeginInit();
                ((Avalonia.Controls.Decorator)XamlIlPopulateV30T55).Child = ((Avalonia.Controls.Control)(childTextBlock));
                global::Avalonia.Controls.TextBlock XamlIlPopulateS21T32 = childTextBlock;
                global::Avalonia.Controls.TextBlock XamlIlPopulateV32S16T64 = XamlIlPopulateS21T32;
                context.EnsureInitialized(XamlIlPopulateV32S16T64);
                global::Avalonia.Controls.TextBlock XamlIlPopulateV31S18T61 = XamlIlPopulateS21T32;
                global::Avalonia.Controls.TextBlock XamlIlPopulateV32S18T65 = XamlIlPopulateS21T32;
                context.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.TextProperty;
                global::Avalonia.Data.Binding XamlIlTextBinding = new global::Avalonia.Markup.Xaml.MarkupExtensions.ReflectionBindingExtension("StatusText").ProvideValue((System.IServiceProvider)context);
                context.ProvideTargetProperty = null;
                XamlIlPopulateV32S18T65.Bind(global::Avalonia.Controls.TextBlock.TextProperty, XamlIlTextBinding, null);
                XamlIlPopulateV31S18T61.TextAlignment = global::Avalonia.Media.TextAlignment.Right;
                ((Avalonia.Visual)XamlIlPopulateV31S18T61).Opacity = 0.6;
                context.CompleteInitialization();
                ((global::System.ComponentModel.ISupportInitialize)(childTextBlock)).EndInit();
                context.CompleteInitialization();
                ((global::System.ComponentModel.ISupportInitialize)(XamlIlPopulateS21T30)).EndInit();
                return XamlIlPopulateS21T31;
            }
            
            public static object Build_34(System.IServiceProvider _) {
                var context = CreateContext(_);
                context.PublicProperty = new global::Avalonia.Controls.TextBlock();
                object XamlIlPopulateS21T34 = context.PublicProperty;
                ((global::System.ComponentModel.ISupportInitialize)(XamlIlPopulateS21T34)).BeginInit();
                global::Avalonia.Controls.TextBlock XamlIlPopulateV34T68 = ((global::Avalonia.Controls.TextBlock)(XamlIlPopulateS21T34));
                context.EnsureInitialized(XamlIlPopulateV34T68);
                object XamlIlPopulateS21T33 = XamlIlPopulateS21T34;
                global::Avalonia.Controls.TextBlock XamlIlPopulateV33S18T66 = ((global::Avalonia.Controls.TextBlock)(XamlIlPopulateS21T33));
                global::Avalonia.Controls.TextBlock XamlIlPopulateV69S20T35 = ((global::Avalonia.Controls.TextBlock)(XamlIlPopulateS21T34));
                context.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.TextProperty;
                global::Avalonia.Data.Binding XamlIlTextBinding = new global::Avalonia.Markup.Xaml.MarkupExtensions.ReflectionBindingExtension("ServerText").ProvideValue((System.IServiceProvider)context);
                context.ProvideTargetProperty = null;
                XamlIlPopulateV69S20T35.Bind(global::Avalonia.Controls.TextBlock.TextProperty, XamlIlTextBinding, null);
                context.ProvideTargetProperty = global::Avalonia.Controls.ToolTip.TipProperty;
                global::Avalonia.Data.Binding XamlIlTipBinding = new global::Avalonia.Markup.Xaml.MarkupExtensions.ReflectionBindingExtension("ServerText").ProvideValue((System.IServiceProvider)context);
                context.ProvideTargetProperty = null;
                XamlIlPopulateV33S18T66.Bind(global::Avalonia.Controls.ToolTip.TipProperty, XamlIlTipBinding, null);
                ((Avalonia.Layout.Layoutable)XamlIlPopulateV33S18T66).Margin = new global::Avalonia.Thickness(2, 2, 4, 2);
                XamlIlPopulateV33S18T66.TextTrimming = global::Avalonia.Media.TextTrimming.CharacterEllipsis;
                context.CompleteInitialization();
                ((global::System.ComponentModel.ISupportInitialize)(XamlIlPopulateS21T33)).EndInit();
                return XamlIlPopulateS21T34;
            }
            
            public static object Build_35(System.IServiceProvider _) {
                var context = CreateContext(_);
                context.PublicProperty = new global::Avalonia.Controls.Border();
                object XamlIlPopulateS21T31 = context.PublicProperty;
                ((global::System.ComponentModel.ISupportInitialize)(XamlIlPopulateS21T31)).BeginInit();
                global::Avalonia.Controls.Border XamlIlPopulateV31T74 = ((global::Avalonia.Controls.Border)(XamlIlPopulateS21T31));
                context.EnsureInitialized(XamlIlPopulateV31T74);
                object XamlIlPopulateS21T30 = XamlIlPopulateS21T31;
                global::Avalonia.Controls.Border XamlIlPopulateV30T72 = ((global::Avalonia.Controls.Border)(XamlIlPopulateS21T30));
                global::Avalonia.Controls.Border XamlIlPopulateV68S20T32 = ((global::Avalonia.Controls.Border)(XamlIlPopulateS21T31));
                context.ProvideTargetProperty = global::Avalonia.Controls.Border.BorderBrushProperty;
                global::Avalonia.Data.IBinding XamlIlBrushBinding = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("BorderColor").ProvideValue((System.IServiceProvider)context);
                context.ProvideTargetProperty = null;
                XamlIlPopulateV68S20T32.Bind(global::Avalonia.Controls.Border.BorderBrushProperty, XamlIlBrushBinding, null);
                XamlIlPopulateV30T72.BorderThickness = new global::Avalonia.Thickness(1, 0, 0, 0);
                XamlIlPopulateV30T72.Padding = new global::Avalonia.Thickness(6, 2, 6, 2);
                ((Avalonia.Layout.Layoutable)XamlIlPopulateV30T72).Margin = new global::Avalonia.Thickness(-2, 0, 0, 0);
                ((Avalonia.Layout.Layoutable)XamlIlPopulateV30T72).VerticalAlignment = global::Avalonia.Layout.VerticalAlignment.Stretch;
                global::Avalonia.Controls.TextBlock childTextBlock = new global::Avalonia.Controls.TextBlock();
                ((global::System.ComponentModel.ISupportInitialize)(childTextBlock)).BeginInit();
                ((Avalonia.Controls.Decorator)XamlIlPopulateV30T72).Child = ((Avalonia.Controls.Control)(childTextBlock));
                global::Avalonia.Controls.TextBlock XamlIlPopulateS21T32 = childTextBlock;
                global::Avalonia.Controls.TextBlock XamlIlPopulateV32S16T81 = XamlIlPopulateS21T32;
                context.EnsureInitialized(XamlIlPopulateV32S16T81);
                global::Avalonia.Controls.TextBlock XamlIlPopulateV31S18T78 = XamlIlPopulateS21T32;
                global::Avalonia.Controls.TextBlock XamlIlPopulateV32S18T82 = XamlIlPopulateS21T32;
                context.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.TextProperty;
                global::Avalonia.Data.Binding XamlIlTextBinding = new global::Avalonia.Markup.Xaml.MarkupExtensions.ReflectionBindingExtension("CategoryText").ProvideValue((System.IServiceProvider)context);
                context.ProvideTargetProperty = null;
                XamlIlPopulateV32S18T82.Bind(global::Avalonia.Controls.TextBlock.TextProperty, XamlIlTextBinding, null);
                XamlIlPopulateV31S18T78.TextAlignment = global::Avalonia.Media.TextAlignment.Right;
                ((Avalonia.Visual)XamlIlPopulateV31S18T78).Opacity = 0.6;
                context.CompleteInitialization();
                ((global::System.ComponentModel.ISupportInitialize)(childTextBlock)).EndInit();
                context.CompleteInitialization();
                ((global::System.ComponentModel.ISupportInitialize)(XamlIlPopulateS21T30)).EndInit();
                return XamlIlPopulateS21T31;
            }
            
            public static object Build_36(System.IServiceProvider _) {
                var context = CreateContext(_);
                context.PublicProperty = new global::Avalonia.Controls.TextBlock();
                object XamlIlPopulateS21T34 = context.PublicProperty;
                ((global::System.ComponentModel.ISupportInitialize)(XamlIlPopulateS21T34)).BeginInit();
                global::Avalonia.Controls.TextBlock XamlIlPopulateV34T86 = ((global::Avalonia.Controls.TextBlock)(XamlIlPopulateS21T34));
                context.EnsureInitialized(XamlIlPopulateV34T86);
                object XamlIlPopulateS21T33 = XamlIlPopulateS21T34;
                global::Avalonia.Controls.TextBlock XamlIlPopulateV33S18T84 = ((global::Avalonia.Controls.TextBlock)(XamlIlPopulateS21T33));
                global::Avalonia.Controls.TextBlock XamlIlPopulateV69S20T35 = ((global::Avalonia.Controls.TextBlock)(XamlIlPopulateS21T34));
                context.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.TextProperty;
                global::Avalonia.Data.Binding XamlIlTextBinding = new global::Avalonia.Markup.Xaml.MarkupExtensions.ReflectionBindingExtension("SubjectText").ProvideValue((System.IServiceProvider)context);
                context.ProvideTargetProperty = null;
                XamlIlPopulateV69S20T35.Bind(global::Avalonia.Controls.TextBlock.TextProperty, XamlIlTextBinding, null);
                context.ProvideTargetProperty = global::Avalonia.Controls.ToolTip.TipProperty;
                global::Avalonia.Data.Binding XamlIlTipBinding = new global::Avalonia.Markup.Xaml.MarkupExtensions.ReflectionBindingExtension("SubjectText").ProvideValue((System.IServiceProvider)context);
                context.ProvideTargetProperty = null;
                XamlIlPopulateV33S18T84.Bind(global::Avalonia.Controls.ToolTip.TipProperty, XamlIlTipBinding, null);
                ((Avalonia.Layout.Layoutable)XamlIlPopulateV33S18T84).Margin = new global::Avalonia.Thickness(2, 2, 4, 2);
                XamlIlPopulateV33S18T84.TextTrimming = global::Avalonia.Media.TextTrimming.CharacterEllipsis;
                context.CompleteInitialization();
                ((global::System.ComponentModel.ISupportInitialize)(XamlIlPopulateS21T33)).EndInit();
                return XamlIlPopulateS21T34;
            }
            
            public static object Build_37(System.IServiceProvider _) {
                var context = CreateContext(_);
                context.PublicProperty = new global::Avalonia.Controls.TextBlock();
                object XamlIlPopulateS21T34 = context.PublicProperty;
                ((global::System.ComponentModel.ISupportInitialize)(XamlIlPopulateS21T34)).BeginInit();
                global::Avalonia.Controls.TextBlock XamlIlPopulateV34T96 = ((global::Avalonia.Controls.TextBlock)(XamlIlPopulateS21T34));
                context.EnsureInitialized(XamlIlPopulateV34T96);
                object XamlIlPopulateS21T33 = XamlIlPopulateS21T34;
                global::Avalonia.Controls.TextBlock XamlIlPopulateV33S18T94 = ((global::Avalonia.Controls.TextBlock)(XamlIlPopulateS21T33));
                global::Avalonia.Controls.TextBlock XamlIlPopulateV69S20T35 = ((global::Avalonia.Controls.TextBlock)(XamlIlPopulateS21T34));
                context.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.TextProperty;
                global::Avalonia.Data.Binding XamlIlTextBinding = new global::Avalonia.Markup.Xaml.MarkupExtensions.ReflectionBindingExtension("FileName").ProvideValue((System.IServiceProvider)context);
                context.ProvideTargetProperty = null;
                XamlIlPopulateV69S20T35.Bind(global::Avalonia.Controls.TextBlock.TextProperty, XamlIlTextBinding, null);
                context.ProvideTargetProperty = global::Avalonia.Controls.ToolTip.TipProperty;
                global::Avalonia.Data.Binding XamlIlTipBinding = new global::Avalonia.Markup.Xaml.MarkupExtensions.ReflectionBindingExtension("FileName").ProvideValue((System.IServiceProvider)context);
                context.ProvideTargetProperty = null;
                XamlIlPopulateV33S18T94.Bind(global::Avalonia.Controls.ToolTip.TipProperty, XamlIlTipBinding, null);
                ((Avalonia.Layout.Layoutable)XamlIlPopulateV33S18T94).Margin = new global::Avalonia.Thickness(2, 2, 4, 2);
                XamlIlPopulateV33S18T94.TextTrimming = global::Avalonia.Media.TextTrimming.CharacterEllipsis;
                context.ProvideTargetProperty = global::Avalonia.Controls.TextBlock.ForegroundProperty;
                global::Avalonia.Data.IBinding XamlIlForegroundBinding = new global::Avalonia.Markup.Xaml.MarkupExtensions.DynamicResourceExtension("TextSecondary").ProvideValue((System.IServiceProvider)context);
                context.ProvideTargetProperty = null;
                XamlIlPopulateV33S18T94.Bind(global::Avalonia.Controls.TextBlock.ForegroundProperty, XamlIlForegroundBinding, null);
                context.CompleteInitialization();
                ((global::System.ComponentModel.ISupportInitialize)(XamlIlPopulateS21T33)).EndInit();
                return XamlIlPopulateS21T34;
            }
            
            public static object Build_38(System.IServiceProvider _) {
                var context = CreateContext(_);
                context.PublicProperty = new global::Avalonia.Controls.Shapes.Rectangle();
                object XamlIlPopulateS21T34 = context.PublicProperty;
                ((global::System.ComponentModel.ISupportInitialize)(XamlIlPopulateS21T34)).BeginInit();
                global::Avalonia.Controls.Shapes.Rectangle XamlIlPopulateV34T100 = ((global::Avalonia.Controls.Shapes.Rectangle)(XamlIlPopulateS21T34));
                context.EnsureInitialized(XamlIlPopulateV34T100);
                object XamlIlPopulateS21T33 = XamlIlPopulateS21T34;
                global::Avalonia.Controls.Shapes.Rectangle XamlIlPopulateV69S20T35 = ((global::Avalonia.Controls.Shapes.Rectangle)(XamlIlPopulateS21T34));
                context.ProvideTargetProperty = global::Avalonia.Controls.Shapes.Shape.FillProperty;
                global::Avalonia.Data.Binding XamlIlFillBinding = new global::Avalonia.Markup.Xaml.MarkupExtensions.ReflectionBindingExtension("StatusColor").ProvideValue((System.IServiceProvider)context);
                context.ProvideTargetProperty = null;
                XamlIlPopulateV69S20T35.Bind(global::Avalonia.Controls.Shapes.Shape.FillProperty, XamlIlFillBinding, null);
                context.CompleteInitialization();
                ((global::System.ComponentModel.ISupportInitialize)(XamlIlPopulateS21T33)).EndInit();
                return XamlIlPopulateS21T34;
            }
        }
    }
}

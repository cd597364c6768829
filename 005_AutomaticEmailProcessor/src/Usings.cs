global using CysaVik;
global using AutomaticEmailProcessor.ViewModels;

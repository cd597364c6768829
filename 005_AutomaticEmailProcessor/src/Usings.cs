global using AutomaticEmailProcessor.Enums;
global using AutomaticEmailProcessor.Models;
global using AutomaticEmailProcessor.ViewModels;

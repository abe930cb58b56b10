using System;
using System.Collections.Generic;
using beamer.db;
using ixsavo.view.design.controller;

namespace jalrofen.app
{
    internal partial struct user_context
    {
        static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        /// <summary>The section database (the shipped section tables, loaded at first use).</summary>
        public SectionInfoDatabaseService CrossSectionsDB
        {
            get
            {
                global::beamer.view.services.CrossSectionApi.loadSync();
                return SectionSearchService.instance.dataServices.SectionInfoDatabaseService;
            }
        }

        /// <summary>The user's favourite sections (the section picker's favourites by category).</summary>
        public user_design_preferences UserTypesDB => user_design_model;

        /// <summary>A service of the program: the one registered for <typeparamref name="T"/> (the open design's controller), the user's persistence service.</summary>
        public T GetService<T>() where T : class =>
            services.TryGetValue(typeof(T), out var service) ? (T)service : persistenceService as T;

        /// <summary>Registers the service the screens opened from here get (GetService).</summary>
        public void AddService<T>(T service) where T : class => services[typeof(T)] = service;

        /// <summary>The design's controller the screen was opened from.</summary>
        public BeamDesignViewController ViewController => GetService<BeamDesignViewController>();
    }
}

/*
 * Holds the string keys for shape data and a list of the property names a shape can carry. The
 * static class gathers string constants grouped as US, EU, CA, GB and AU section tables, and every
 * value but one repeats its identifier, so the key text can be read off the name. The enum is a
 * separate list of 128 property names whose values run from 0 in declaration order. Nothing in the
 * two types links a constant to an enum member, and neither holds state.
 */
using YamlDotNet.Serialization;

namespace beamer.model.db {
    /// <summary>
    /// Being const, each value is copied into the code that uses it when that code is compiled, so
    /// a changed value only reaches code rebuilt against it. The one value that does not repeat its
    /// identifier is eu_nominal_metric_thread: its text has no eu_ prefix and is just
    /// "nominal_metric_thread", the same spelling as the enum member of that name.
    /// </summary>
    static class shape_db_column {

        // US section tables
        public const string uuid = "uuid";
        /// <summary>
        /// Like uuid above, standard, type, tag and material carry no region prefix, and their text
        /// matches shape_property_key member names, so shape_property_key.tag.ToString() yields the
        /// same "tag".
        /// </summary>
        public const string standard = "standard";
        public const string type = "type";
        public const string tag = "tag";
        public const string material = "material";
        public const string painting_surface_per_unit_weight = "painting_surface_per_unit_weight";

        /// <summary>
        /// The capitals are part of the key, and C# string equality is case-sensitive by default,
        /// so "t_f" would not match "T_F".
        /// </summary>
        public const string T_F = "T_F";
        /// <summary>
        /// From here to us_PB each key carries the us_ prefix, which keeps keys like us_Qf apart
        /// from ca_Qf and us_C apart from ca_C further down.
        /// </summary>
        public const string us_W = "us_W";
        public const string us_A = "us_A";
        public const string us_d = "us_d";
        public const string us_ddet = "us_ddet";
        public const string us_Ht = "us_Ht";
        public const string us_h = "us_h";
        public const string us_OD = "us_OD";
        public const string us_bf = "us_bf";
        public const string us_bfdet = "us_bfdet";
        public const string us_B = "us_B";
        public const string us_b = "us_b";
        public const string us_ID = "us_ID";
        public const string us_tw = "us_tw";
        public const string us_twdet = "us_twdet";
        public const string us_twdet_2 = "us_twdet_2";
        public const string us_tf = "us_tf";
        public const string us_tfdet = "us_tfdet";
        public const string us_t = "us_t";
        public const string us_tnom = "us_tnom";
        public const string us_tdes = "us_tdes";
        public const string us_kdes = "us_kdes";
        public const string us_kdet = "us_kdet";
        public const string us_k1 = "us_k1";
        public const string us_eo = "us_eo";
        public const string us_xp = "us_xp";
        public const string us_yp = "us_yp";
        public const string us_bf_2tf = "us_bf_2tf";
        public const string us_b_t = "us_b_t";
        public const string us_b_tdes = "us_b_tdes";
        public const string us_h_tw = "us_h_tw";
        public const string us_h_tdes = "us_h_tdes";
        public const string us_D_t = "us_D_t";
        public const string us_Ix = "us_Ix";
        public const string us_Zx = "us_Zx";
        public const string us_Sx = "us_Sx";
        public const string us_rx = "us_rx";
        public const string us_y = "us_y";
        public const string us_Iy = "us_Iy";
        public const string us_Zy = "us_Zy";
        public const string us_Sy = "us_Sy";
        public const string us_ry = "us_ry";
        public const string us_x = "us_x";
        public const string us_Iz = "us_Iz";
        public const string us_rz = "us_rz";
        public const string us_Sz = "us_Sz";
        public const string us_J = "us_J";
        public const string us_Cw = "us_Cw";
        public const string us_C = "us_C";
        public const string us_Wno = "us_Wno";
        public const string us_Sw1 = "us_Sw1";
        public const string us_Sw2 = "us_Sw2";
        public const string us_Sw3 = "us_Sw3";
        public const string us_Qf = "us_Qf";
        public const string us_Qw = "us_Qw";
        public const string us_ro = "us_ro";
        public const string us_H = "us_H";
        public const string us_tan = "us_tan";
        public const string us_Qs = "us_Qs";
        public const string us_Iw = "us_Iw";
        public const string us_zA = "us_zA";
        public const string us_zB = "us_zB";
        public const string us_zC = "us_zC";
        public const string us_wA = "us_wA";
        public const string us_wB = "us_wB";
        public const string us_wC = "us_wC";
        public const string us_SwA = "us_SwA";
        public const string us_SwB = "us_SwB";
        public const string us_SwC = "us_SwC";
        public const string us_SzA = "us_SzA";
        public const string us_SzB = "us_SzB";
        public const string us_SzC = "us_SzC";
        public const string us_rts = "us_rts";
        public const string us_ho = "us_ho";
        public const string us_PA = "us_PA";
        public const string us_PB = "us_PB";

        // EU section tables
        public const string eu_nominal_metric_thread = "nominal_metric_thread";

        // CA section tables
        public const string ca_Use = "ca_Use";
        public const string ca_RO = "ca_RO";
        public const string ca_RI = "ca_RI";
        public const string ca_Rop = "ca_Rop";
        public const string ca_Ixy = "ca_Ixy";
        public const string ca_Dn_i = "ca_Dn_i";

        /// <summary>
        /// Listed among the CA keys but prefixed gb_; its text is exactly "gb_per_tonne", whichever
        /// group it sits in.
        /// </summary>
        public const string gb_per_tonne = "gb_per_tonne";
        public const string ca_BetX = "ca_BetX";
        public const string ca_C = "ca_C";
        public const string ca_Crt = "ca_Crt";
        public const string ca_Slp = "ca_Slp";
        public const string ca_Wt_i = "ca_Wt_i";
        public const string ca_Avl = "ca_Avl";
        public const string ca_B1 = "ca_B1";
        public const string ca_B2 = "ca_B2";
        public const string ca_BT = "ca_BT";
        public const string ca_BT1 = "ca_BT1";
        public const string ca_BT2 = "ca_BT2";
        public const string ca_DT = "ca_DT";
        public const string ca_Grp = "ca_Grp";
        public const string ca_HW = "ca_HW";
        /// <summary>
        /// ca_K and ca_K1, like ca_T1 and ca_T2 or ca_Sx1 and ca_Sx2, are distinct keys; the
        /// trailing digit is part of the text.
        /// </summary>
        public const string ca_K = "ca_K";
        public const string ca_K1 = "ca_K1";
        public const string ca_Omeg = "ca_Omeg";
        public const string ca_Qf = "ca_Qf";
        public const string ca_Qw = "ca_Qw";
        public const string ca_Rmax = "ca_Rmax";
        public const string ca_Rmin = "ca_Rmin";
        public const string ca_Rxp = "ca_Rxp";
        public const string ca_Ryp = "ca_Ryp";
        public const string ca_Ry0 = "ca_Ry0";
        public const string ca_Ry8 = "ca_Ry8";
        public const string ca_Ry10 = "ca_Ry10";
        public const string ca_Ry12 = "ca_Ry12";
        public const string ca_Ry16 = "ca_Ry16";
        public const string ca_Ry20 = "ca_Ry20";
        public const string ca_Shp = "ca_Shp";
        public const string ca_Sx1 = "ca_Sx1";
        public const string ca_Sx2 = "ca_Sx2";
        public const string ca_T1 = "ca_T1";
        public const string ca_T2 = "ca_T2";
        public const string ca_Wn = "ca_Wn";
        public const string ca_Xo = "ca_Xo";
        public const string ca_Xop = "ca_Xop";
        public const string ca_Yo = "ca_Yo";
        public const string ca_Yop = "ca_Yop";
        public const string ca_Yt = "ca_Yt";

        // GB section tables
        public const string gb_ratio_for_local_buckling_d_t = "gb_ratio_for_local_buckling_d_t";
        public const string gb_ratio_for_local_buckling_cw_t = "gb_ratio_for_local_buckling_cw_t";
        /// <summary>
        /// The text holds two underscores after gb, as does gb__n below, so "gb_cf_t" with one
        /// underscore is a different key.
        /// </summary>
        public const string gb__cf_t = "gb__cf_t";
        public const string gb_ratio_for_local_buckling_c_t = "gb_ratio_for_local_buckling_c_t";
        /// <summary>
        /// Keys from here on may hold the Greek letters ϕ, ψ and α, so matching text must contain
        /// those same Unicode characters. This key has an underscore before the final a, while
        /// gb_equivalent_slenderness_coefficient_min_ϕa and gb_max_ϕa do not.
        /// </summary>
        public const string gb_equivalent_slenderness_coefficient_ϕ_a = "gb_equivalent_slenderness_coefficient_ϕ_a";
        public const string gb_angle_axis_y_y_to_axis_u_u_Tanα = "gb_angle_axis_y_y_to_axis_u_u_Tanα";
        public const string gb_equivalent_slenderness_coefficient_min_ϕa = "gb_equivalent_slenderness_coefficient_min_ϕa";
        public const string gb_max_ϕa = "gb_max_ϕa";
        public const string gb_mono_symmetry_index_ψa = "gb_mono_symmetry_index_ψa";
        public const string gb_ratios_for_local_buckling_web_cw_tw = "gb_ratios_for_local_buckling_web_cw_tw";
        public const string gb_flange_cf_tf = "gb_flange_cf_tf";
        public const string gb_distance_e0 = "gb_distance_e0";
        public const string gb_dimensions_for_detailing_end_clearance_C = "gb_dimensions_for_detailing_end_clearance_C";
        public const string gb_notch_N = "gb_notch_N";
        public const string gb__n = "gb__n";
        public const string gb_buckling_parameter_U = "gb_buckling_parameter_U";
        public const string gb_torsional_index_X = "gb_torsional_index_X";
        public const string gb_flange_b_T = "gb_flange_b_T";
        public const string gb_elastic_modulus_axis_y_y_Flange = "gb_elastic_modulus_axis_y_y_Flange";
        public const string gb_elastic_modulus_axis_y_y_Toe = "gb_elastic_modulus_axis_y_y_Toe";
        public const string gb_elastic_modulus_axis_z_z_Toe = "gb_elastic_modulus_axis_z_z_Toe";
        /// <summary>
        /// A separate key from gb_mono_symmetry_index_ψa above: this one ends in ψ with no a.
        /// </summary>
        public const string gb_mono_symmetry_index_ψ = "gb_mono_symmetry_index_ψ";

        // AU section tables
        public const string au_Alpha = "au_Alpha";
    }

    /// <summary>
    /// Members take implicit values from 0 in declaration order: standard is 0, uuid 1,
    /// designation_si 2, and length_of_stiff_bearing 106. Inserting or reordering a member shifts
    /// the number of every member after it, which matters wherever a value is kept as an integer
    /// rather than by name.
    /// </summary>
    enum shape_property_key {

        standard,
        uuid,
        designation_si,
        designation_si_alt,
        designation_nominal,
        designation_fps,
        designation_fps_alt,
        material,
        formed,
        type,
        tag,
        T_F,
        weight,
        area,
        depth,
        depth_detailing_value,
        flat_wall_depth,
        width,
        flange_width,
        flange_width_detailing_value,
        flat_wall_width,
        inner_diameter,
        flange_thickness,
        flange_thickness_detailing_value,
        web_thickness,
        depth_between_fillets,
        web_thickness_detailing_value,
        web_thickness_half_detailing_value,
        thickness,
        wall_thickness_nominal,
        wall_thickness_design,
        lip_length,
        root_radius,
        toe_radius,
        inner_corner_radius,
        outer_corner_radius,
        inertia_xx,
        plastic_section_modulus_xx,
        elastic_section_modulus_xx,
        radius_of_gyration_xx,
        centroid_x,
        centroid_xy,
        inertia_yy,
        plastic_section_modulus_yy,
        elastic_section_modulus_yy,
        radius_of_gyration_yy,
        centroid_y,
        inertia_zz,
        elastic_section_modulus_zz,
        radius_of_gyration_zz,
        shear_area,
        shear_center_distance,
        torsional_moment_of_inertia,
        torsional_constant,
        warping_constant,
        Wno,
        warping_statical_moment,
        Sw2,
        Sw3,
        perimeter,
        perimeter_minus_flange,
        painting_surface_per_unit_weight,
        tan_angle,
        eo,
        xp,
        yp,
        kdes,
        kdet,
        k1,
        fillet_web_toe_distance,
        slenderness_ratio,
        b_t,
        b_tdes,
        h_tw,
        h_tdes,
        D_t,
        Qf,
        Qw,
        polar_radius_of_gyration,
        flexural_constant,
        Qs,
        inertia_ww,
        zA,
        zB,
        zC,
        wA,
        wB,
        wC,
        SwA,
        SwB,
        SwC,
        SzA,
        SzB,
        SzC,
        effective_radius_of_gyration,
        ho,
        inertia_uu,
        inertia_vv,
        radius_of_gyration_uu,
        radius_of_gyration_vv,
        ys,
        nominal_metric_thread,
        allowable_edge_distance_min,
        allowable_edge_distance_max,
        inner_hole_workable_gage,
        outer_inner_hole_bolt_spacing,
        length_of_stiff_bearing,

        // the dimension names the custom shape editors label their dimensions with
        height,
        /// <summary>
        /// height follows length_of_stiff_bearing and so is 107, which makes thickness_1 108 and
        /// long_leg_thickness 116.
        /// </summary>
        thickness_1,
        thickness_2,
        width_1,
        width_2,
        flange_length,
        short_leg_length,
        short_leg_thickness,
        long_leg_length,
        long_leg_thickness,

        // the shape summary's properties about the design axes: radii of gyration, elastic (S) and plastic (Z) moduli per side
        rX, rY, rZ,
        /// <summary>
        /// rX, rY and rZ take 117 to 119, so S1 to S4 are 120 to 123 and Z1 to Z4 are 124 to 127,
        /// the highest values in the enum.
        /// </summary>
        S1, S2, S3, S4,
        Z1, Z2, Z3, Z4,
    }
}
